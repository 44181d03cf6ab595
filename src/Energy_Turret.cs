using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
namespace Zombie_Hunters
{
    /// <summary>
    /// Energy turret that fires a five-bullet spread instead of aiming at one zombie, losing one
    /// health per volley.
    /// </summary>
    class Energy_Turret : Turret
    {
        public Energy_Turret(Texture2D texture, Texture2D bulletTexture, Vector2 position, Texture2D[] allTex, AudioEngine ad, WaveBank w, SoundBank s)
            : base(texture, bulletTexture, position, allTex, ad, w, s)
        {
            // Each volley costs one health, so the turret fires at most 30 volleys.
            Health = 30;
        }
        public override void change(List<Zombie> zombies, List<Money> moneys)
        {
            //Instead of targeting, we will have it shoot everything in the way
            if (zombies.Count > 0)
            {
                // The timer counts up only while zombies exist and caps at 28, so the first volley
                // after a quiet spell fires at once.
                if (shootTimer < 28)
                    shootTimer++;//incriment the shoot timer
                if (shootTimer > 27)
                {
                    // Spread is rotation, plus and minus .3 and .6 radians, all fired from the
                    // same offset from the center.
                    bulletList.Add(new Bullet(bulletTex, Vector2.Subtract(center, new Vector2(10, 25)), rotation, 8, 1));
                    bulletList.Add(new Bullet(bulletTex, Vector2.Subtract(center, new Vector2(10, 25)), rotation + .3f, 8, 1));
                    bulletList.Add(new Bullet(bulletTex, Vector2.Subtract(center, new Vector2(10, 25)), rotation - .3f, 8, 1));
                    bulletList.Add(new Bullet(bulletTex, Vector2.Subtract(center, new Vector2(10, 25)), rotation + .6f, 8, 1));
                    bulletList.Add(new Bullet(bulletTex, Vector2.Subtract(center, new Vector2(10, 25)), rotation - .6f, 8, 1));
                    soundBank.PlayCue("shoot");
                    // rotationList must stay index-aligned with bulletList, so both get the same
                    // five entries in the same order.
                    rotationList.Add(rotation);
                    rotationList.Add(rotation + .3f);
                    rotationList.Add(rotation - .3f);
                    rotationList.Add(rotation + .6f);
                    rotationList.Add(rotation - .6f);
                    //fire the bullet, and add it and the rotation it was fired at, to the bulletList and rotationList respectivley
                    shootTimer = 0;//reset the shoot timer
                    Health--;//decriment the health
                }
            }
            for (int i = 0; i < bulletList.Count; i++)
            {
                for (int j = 0; j < zombies.Count; j++)
                {
                    // Only the first zombie within 20 units of the bullet takes the hit, then the
                    // bullet is gone.
                    if (zombies[j] != null && Vector2.Distance(bulletList[i].Center, zombies[j].Center) < 20)
                    {
                        zombies[j].CurrentHealth -= 2;//make the zombie take damage
                        // Removing at i shifts later bullets down, so i is stepped back for the
                        // next bullet, now at index i, to be checked this frame.
                        bulletList.RemoveAt(i);//remove the bullet that hit the zombie
                        rotationList.RemoveAt(i);//remove the rotation that cooresponds to that bullet
                        soundBank.PlayCue("hit");//play the sound for the bullet hitting the zombie
                        i--;
                        break;
                    }
                    if (zombies[j].CurrentHealth < 1)//if the zombie dies
                    {
                        Random random = new Random();
                        // Next(0, 4) gives 0 to 3, so money drops one time in four.
                        if (random.Next(0, 4) == 2)
                            moneys.Add(new Money(zombies[j].Position, allTexs));
                        zombies.Remove(zombies[j]);//remove that zombie from zombies
                        // Removing shifts later zombies down one slot, so j is stepped back to
                        // look at the next one.
                        j--;//decriment j so nothing is skipped
                    }
                }
            }
            zList = zombies;
            moneystuff = moneys;
        }
    }
}
