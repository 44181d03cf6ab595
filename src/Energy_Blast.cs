/*
 * Implements a spread-shot weapon for one gamepad player and resolves its bullets against zombies.
 * shoot runs once per frame and counts a cooldown. When the right trigger is held with enough
 * ammo, it fires a fan of bullets, records their angles in rotationList alongside bulletList, and
 * briefly raises eShoot. list then checks each bullet against each zombie, damages zombies and
 * removes bullets on a hit, and removes dead zombies with a chance of dropping money. It stores
 * the resulting lists in zoms and moneystuff.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System;
using System.Collections.Generic;

namespace Zombie_Hunters
{
    class Energy_Blast : Gun
    {
        public Energy_Blast(PlayerIndex i, Texture2D t, Texture2D a, Sprite e, int[] am, Texture2D[] allTex, AudioEngine ad, WaveBank w, SoundBank s)
            : base(i, t, a, e, am, allTex, ad, w, s)
        {
        }
        public override void shoot(float r, Vector2 c, GameTime gameTime)
        {
            GamePadState pad = GamePad.GetState(index);
            // Level 1 fires three bullets at most every 36 calls; any other level fires five
            // bullets at most every 28 calls.
            if (level == 1)
            {
                // The timer stops rising at 36, so the first trigger pull after a pause fires at
                // once and later shots wait until it climbs back.
                if (shootTimer < 36)
                    shootTimer++;

                // ammo[2] - 1 > 0 requires at least 2 rounds in slot 2, and each volley takes 2
                // however many bullets it spawns.
                if (pad.IsButtonDown(Buttons.RightTrigger) && ammo[2] - 1 > 0)
                {
                    if (shootTimer > 35)
                    {
                        eTimer++;
                        eShoot = true;
                        // All bullets start at c offset by (-10, -25) with speed 8; this fan
                        // covers r and 0.6 radians to each side.
                        bulletList.Add(new Bullet(tex, (Vector2.Subtract(c, new Vector2(10, 25))), r, 8, 1));
                        bulletList.Add(new Bullet(tex, (Vector2.Subtract(c, new Vector2(10, 25))), r + .6f, 8, 1));
                        bulletList.Add(new Bullet(tex, (Vector2.Subtract(c, new Vector2(10, 25))), r - .6f, 8, 1));
                        soundBank.PlayCue("shoot");
                        rotationList.Add(r);
                        rotationList.Add(r + .6f);
                        rotationList.Add(r - .6f);
                        shootTimer = 0;
                        eShoot = true;
                        ammo[2]-=2;

                    }
                }
            }
            else
            {
                if (shootTimer < 28)
                    shootTimer++;

                if (pad.IsButtonDown(Buttons.RightTrigger) && ammo[2] - 1 > 0)
                {
                    if (shootTimer > 27)
                    {
                        eTimer++;
                        eShoot = true;
                        // Five bullets 0.3 radians apart, from r - 0.6 to r + 0.6.
                        bulletList.Add(new Bullet(tex, (Vector2.Subtract(c, new Vector2(10, 25))), r, 8, 1));
                        bulletList.Add(new Bullet(tex, (Vector2.Subtract(c, new Vector2(10, 25))), r + .3f, 8, 1));
                        bulletList.Add(new Bullet(tex, (Vector2.Subtract(c, new Vector2(10, 25))), r - .3f, 8, 1));
                        bulletList.Add(new Bullet(tex, (Vector2.Subtract(c, new Vector2(10, 25))), r + .6f, 8, 1));
                        bulletList.Add(new Bullet(tex, (Vector2.Subtract(c, new Vector2(10, 25))), r - .6f, 8, 1));
                        soundBank.PlayCue("shoot");
                        rotationList.Add(r);
                        rotationList.Add(r + .3f);
                        rotationList.Add(r - .3f);
                        rotationList.Add(r + .6f);
                        rotationList.Add(r - .6f);
                        shootTimer = 0;
                        eShoot = true;
                        ammo[2]-=2;

                    }
                }
            }
            // A shot leaves eTimer at 1 and this adds one per call, so eShoot stays set through
            // the shot's call and the next three and is cleared on the fourth.
            if (eTimer != 0)
            {
                eTimer++;
                if (eTimer > 5)
                {
                    eShoot = false;
                    eTimer = 0;
                }

            }
            // Keeps this frame's pad state for the next call.
            prevPad = pad;


        }

        public override void list(List<Zombie> zombies, List<Money> moneys)
        {

            for (int i = 0; i < bulletList.Count; i++)
            {

                int count = bulletList.Count;
                for (int j = 0; j < zombies.Count; j++)
                {
                    // A bullet within 20 units of a zombie's centre costs that zombie 2 health.
                    if (zombies[j] != null && Vector2.Distance(bulletList[i].Center, zombies[j].Center) < 20)
                    {
                        zombies[j].CurrentHealth-=2;
                        // Removes the bullet at the same index from both lists so they stay
                        // aligned. Whatever bullet now holds index i is checked from the first
                        // zombie, after the check at the bottom.
                        bulletList.RemoveAt(i);
                        rotationList.RemoveAt(i);
                        soundBank.PlayCue("hit");
                        
                    }
                    // Every scanned zombie is checked for death, not just the one hit. A dead
                    // zombie is removed and j steps back so the next one is not skipped. One death
                    // in four (Next(0, 4) returning 2) drops money, and each kill adds 15 to
                    // moneyGained.
                    if (zombies[j].CurrentHealth < 1)
                    {
                        Random rnd = new Random();
                        if(rnd.Next(0,4)==2)
                            moneys.Add(new Money(zombies[j].Position, allTexs));
                        zombies.Remove(zombies[j]);
                        j--;
                        moneyGained += 15;

                    }

                    // Stop scanning zombies once bullet i has been removed, and step i back so
                    // the bullet that slid into slot i is checked next.
                    if (bulletList.Count < count) { i--; break; }

                }

            }
            // Stores the list references for the caller to read back.
            zoms = zombies;
            moneystuff = moneys;
        }
    }
}
