/*
 * A turret that fires a pair of bullets every 26 calls while any zombies exist, losing one Health
 * per volley, so the 30 set in the constructor lasts 30 volleys. Bullets are not removed on a hit.
 * A bullet within 20 of a zombie takes 2 health from it on each call it stays there.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;

namespace Zombie_Hunters {
    class Spirit_Cannon : Turret {
        public Spirit_Cannon(Texture2D texture, Texture2D bulletTexture, Vector2 position, Texture2D[] allTex, AudioEngine ad, WaveBank w, SoundBank s)
            : base(texture, bulletTexture, position, allTex, ad, w, s) {
            Health = 30;
        }

        public override void change(List<Zombie> zombies, List<Money> moneys) {
            if (zombies.Count > 0) {
                if (shootTimer < 26) {
                    shootTimer++;
                }
                if (shootTimer > 25) {
                    // Near zero or past ±2.5 the pair is offset 10 apart along x; otherwise it is
                    // 10 apart along y. rotation and center come from Turret.
                    if (rotation < -2.5f || rotation > 2.5 || (rotation < 0.5f && rotation > -0.5f)) {
                        bulletList.Add(new Bullet(bulletTex, Vector2.Subtract(center, new Vector2(0f, 25f)), rotation, 8, 1));
                        rotationList.Add(rotation);
                        bulletList.Add(new Bullet(bulletTex, Vector2.Subtract(center, new Vector2(10f, 25f)), rotation, 8, 1));
                        rotationList.Add(rotation);
                    } else {
                        bulletList.Add(new Bullet(bulletTex, Vector2.Subtract(center, new Vector2(5f, 30f)), rotation, 8, 1));
                        rotationList.Add(rotation);
                        bulletList.Add(new Bullet(bulletTex, Vector2.Subtract(center, new Vector2(5f, 20f)), rotation, 8, 1));
                        rotationList.Add(rotation);
                    }
                    soundBank.PlayCue("shoot");
                    shootTimer = 0;
                    Health--;
                }
            }

            // The break after a hit stops this bullet at the first zombie in range. Each bullet
            // therefore damages at most one zombie per call, and zombies after that one are not
            // checked for death on that pass.
            for (int j = 0; j < bulletList.Count; j++) {
                for (int i = 0; i < zombies.Count; i++) {
                    if (zombies[i] != null && Vector2.Distance(bulletList[j].Center, zombies[i].Center) < 20) {
                        zombies[i].CurrentHealth -= 2;
                        soundBank.PlayCue("hit");
                        break;
                    }

                    if (zombies[i].CurrentHealth < 1) {
                        Random rand = new Random();
                        if (rand.Next(0, 4) == 2)
                            moneys.Add(new Money(zombies[i].Position, allTexs));
                        zombies.Remove(zombies[i]);
                        i--;
                    }
                }
            }
            // Keeps references to the caller's lists, not copies.
            zList = zombies;
            moneystuff = moneys;
        }
    }
}
