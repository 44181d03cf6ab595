/*
 * A weapon variant that fires by itself on every third shoot call, whatever the trigger does. Its
 * bullets pierce: each one damages every zombie within 80 pixels on every list call and is not
 * removed by the hit.
 */
#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System.Collections.Generic;
#endregion

namespace Zombie_Hunters
{
    class ChargeShot : Gun
    {
        public ChargeShot(PlayerIndex i, Texture2D t, Texture2D a, Sprite e, int[] am, Texture2D[] allTex, AudioEngine ad, WaveBank w, SoundBank s)
            : base(i, t, a, e, am, allTex, ad, w, s)
        {

        }

        public override void shoot(float r, Vector2 c, GameTime gameTime)
        {
            GamePadState pad = GamePad.GetState(index);

            // shootTimer runs 1, 2, 3, fires at 3 and then resets to 0.
            if (shootTimer < 3)
                shootTimer++;

            if (shootTimer > 2)
            {
                soundBank.PlayCue("shoot");
                
                eTimer++;
                eShoot = true;

                // Speed 10, damage 1 stored on the bullet, spawned 71 pixels up and left of c;
                // list below subtracts a fixed 2 rather than reading Damage.
                bulletList.Add(new Bullet(tex,
                    Vector2.Subtract(c, new Vector2(71, 71)),
                    r, 10, 1));

                rotationList.Add(r);


                shootTimer = 0;
                eShoot = true;
            }


            if (eTimer != 0)
            {
                eTimer++;
                if (eTimer > 5)
                {
                    eShoot = false;
                    eTimer = 0;
                }
            }

            prevPad = pad;
        }

        public override void list(List<Zombie> zombies, List<Money> moneys)
        {
            for (int i = 0; i < bulletList.Count; i++)
            {
                for (int j = 0; j < zombies.Count; j++)
                {
                    // Each bullet in range takes 2 per call, so a zombie inside the radius of
                    // three bullets loses 6 a frame for as long as it stays there.
                    if (zombies[j] != null && Vector2.Distance(bulletList[i].Center, zombies[j].Center) < 80)
                    {
                        zombies[j].CurrentHealth -= 2;
                        soundBank.PlayCue("hit");
                    }

                    if (zombies[j].CurrentHealth < 1)
                    {
                        Random g = new Random();

                        if (g.Next(0, 4) == 2)
                            moneys.Add(new Money(zombies[j].Position, allTexs));

                        zombies.Remove(zombies[j]);
                        j--;

                        // As in Gun.list, money drops one time in four, but each kill banks 5
                        // here.
                        moneyGained += 5;
                    }

                    if (i >= bulletList.Count)
                        break;
                }
            }

            zoms = zombies;
            moneystuff = moneys;
        }
    }
}
