/*
 * Fires spirit shots from the right trigger, taking two units of ammo[6] per shot, and applies
 * their hits to zombies. At level 1 one bullet leaves every 36 calls; at other levels a pair
 * leaves every 26 calls. list leaves a bullet in place after a hit, so that bullet takes 2 health
 * from each zombie within 20 of it on every call while it stays in range.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;

namespace Zombie_Hunters {
    class Spirit_Gun : Gun {
        public Spirit_Gun(PlayerIndex i, Texture2D t, Texture2D a, Sprite e, int[] am, Texture2D[] allTex, AudioEngine ad, WaveBank w, SoundBank s)
            : base(i, t, a, e, am, allTex, ad, w, s) {
        }

        public override void shoot(float r, Vector2 c, GameTime gameTime) {
            GamePadState cState = GamePad.GetState(index);
            if (level == 1) {
                // Capped at 36 and fired above 35, giving one shot per 36 calls under a held
                // trigger.
                if (shootTimer < 36)
                    shootTimer++;

                // ammo[6] - 1 > 0 needs at least 2, which covers the cost of 2 taken below. At
                // exactly 2 the shot fires and leaves 0.
                if (cState.IsButtonDown(Buttons.RightTrigger) && ammo[6] - 1 > 0) {
                    if (shootTimer > 35) {
                        eTimer++;
                        eShoot = true;

                        bulletList.Add(new Bullet(tex, Vector2.Subtract(c, new Vector2(5f, 25f)), r, 8, 1));
                        soundBank.PlayCue("shoot");
                        rotationList.Add(r);
                        shootTimer = 0;
                        eShoot = true;

                        ammo[6] -= 2;
                    }
                }
            } else {
                if (shootTimer < 26)
                    shootTimer++;

                if (cState.IsButtonDown(Buttons.RightTrigger) && ammo[6] - 1 > 0) {
                    if (shootTimer > 25) {
                        eTimer++;
                        eShoot = true;
                        soundBank.PlayCue("shoot");
                        // Near zero or past ±2.5 the pair sits 10 apart along x; at other angles
                        // it sits 10 apart along y.
                        if (r < -2.5f || r > 2.5 || (r < 0.5f && r > -0.5f)) {
                            bulletList.Add(new Bullet(tex, Vector2.Subtract(c, new Vector2(0f, 25f)), r, 8, 1));
                            rotationList.Add(r);
                            bulletList.Add(new Bullet(tex, Vector2.Subtract(c, new Vector2(10f, 25f)), r, 8, 1));
                            rotationList.Add(r);
                        } else {
                            bulletList.Add(new Bullet(tex, Vector2.Subtract(c, new Vector2(5f, 30f)), r, 8, 1));
                            rotationList.Add(r);
                            bulletList.Add(new Bullet(tex, Vector2.Subtract(c, new Vector2(5f, 20f)), r, 8, 1));
                            rotationList.Add(r);
                        }
                        shootTimer = 0;
                        eShoot = true;

                        ammo[6] -= 2;
                    }
                }
            }
            // Firing leaves eTimer at 2, and eShoot drops on the fourth call after.
            if (eTimer != 0) {
                eTimer++;
                if (eTimer > 5) {
                    eShoot = false;
                    eTimer = 0;
                }
            }
            prevPad = cState;
        }

        public override void list(List<Zombie> zombies, List<Money> moneys) {
            for (int j = 0; j < bulletList.Count; j++) {
                for (int i = 0; i < zombies.Count; i++) {
                    if (zombies[i] != null && Vector2.Distance(bulletList[j].Center, zombies[i].Center) < 20) {
                        zombies[i].CurrentHealth -= 2;
                        soundBank.PlayCue("hit");
                    }

                    // Runs for each zombie visited, hit or not. A kill spawns Money on one roll in
                    // four and adds 15 to moneyGained.
                    if (zombies[i].CurrentHealth < 1) {
                        Random rand = new Random();
                        if (rand.Next(0, 4) == 2)
                            moneys.Add(new Money(zombies[i].Position, allTexs));
                        zombies.Remove(zombies[i]);
                        i--;
                        moneyGained += 15;
                    }
                    if (j >= bulletList.Count)
                        break;
                }
            }
            // Stores references to the caller's lists.
            zoms = zombies;
            moneystuff = moneys;
        }
    }
}
