/*
 * Fires a 13-bullet ring from the right trigger, charged to ammo[6], and resolves hits against
 * zombies. A volley can leave every 36 calls. It needs ammo[6] of at least 4 and costs 3 when lvl
 * is 2, or 4 otherwise. Each bullet's angle is written to rotationList in the same order as the
 * bullet, which keeps index j of both lists paired for list. Hit handling is overridden at level
 * 2, where a hit takes 2 health and a kill is worth 30; other levels fall through to Gun.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;

namespace Zombie_Hunters {
    class Spirit_Bomb : Gun {
        public Spirit_Bomb(PlayerIndex i, Texture2D t, Texture2D a, Sprite e, int[] am, Texture2D[] allTex, AudioEngine ad, WaveBank w, SoundBank s)
            : base(i, t, a, e, am, allTex, ad, w, s) {
        }

        public override void shoot(float r, Vector2 c, GameTime gameTime) {
            // Capped at 36 and needs more than 35, so a held trigger fires once every 36 calls.
            if (shootTimer < 36)
                shootTimer++;

            GamePadState cState = GamePad.GetState(index);
            // ammo[6] - 3 > 0 means at least 4. With exactly 4 the shot fires, and at a cost of 4
            // it leaves 0.
            if (cState.IsButtonDown(Buttons.RightTrigger) && ammo[6] - 3 > 0) {
                if (shootTimer > 35) {
                    eTimer++;
                    eShoot = true;

                    // All 13 bullets start at the same point, c minus (10, 25). Their angles step
                    // by 0.5 from r out to r ± 3, a fan 6 radians wide, close to a full turn.
                    bulletList.Add(new Bullet(tex, Vector2.Subtract(c, new Vector2(10f, 25f)), r, 5, 1));
                    bulletList.Add(new Bullet(tex, Vector2.Subtract(c, new Vector2(10f, 25f)), r + 0.5f, 5, 1));
                    bulletList.Add(new Bullet(tex, Vector2.Subtract(c, new Vector2(10f, 25f)), r - 0.5f, 5, 1));
                    bulletList.Add(new Bullet(tex, Vector2.Subtract(c, new Vector2(10f, 25f)), r + 1f, 5, 1));
                    bulletList.Add(new Bullet(tex, Vector2.Subtract(c, new Vector2(10f, 25f)), r - 1f, 5, 1));
                    bulletList.Add(new Bullet(tex, Vector2.Subtract(c, new Vector2(10f, 25f)), r + 1.5f, 5, 1));
                    bulletList.Add(new Bullet(tex, Vector2.Subtract(c, new Vector2(10f, 25f)), r - 1.5f, 5, 1));
                    bulletList.Add(new Bullet(tex, Vector2.Subtract(c, new Vector2(10f, 25f)), r + 2f, 5, 1));
                    bulletList.Add(new Bullet(tex, Vector2.Subtract(c, new Vector2(10f, 25f)), r - 2f, 5, 1));
                    bulletList.Add(new Bullet(tex, Vector2.Subtract(c, new Vector2(10f, 25f)), r + 2.5f, 5, 1));
                    bulletList.Add(new Bullet(tex, Vector2.Subtract(c, new Vector2(10f, 25f)), r - 2.5f, 5, 1));
                    bulletList.Add(new Bullet(tex, Vector2.Subtract(c, new Vector2(10f, 25f)), r + 3f, 5, 1));
                    bulletList.Add(new Bullet(tex, Vector2.Subtract(c, new Vector2(10f, 25f)), r - 3f, 5, 1));

                    soundBank.PlayCue("shoot");
                    // These appends must match the bullet order above one for one, because list
                    // removes index j from both lists.
                    rotationList.Add(r);
                    rotationList.Add(r + 0.5f);
                    rotationList.Add(r - 0.5f);
                    rotationList.Add(r + 1f);
                    rotationList.Add(r - 1f);
                    rotationList.Add(r + 1.5f);
                    rotationList.Add(r - 1.5f);
                    rotationList.Add(r + 2f);
                    rotationList.Add(r - 2f);
                    rotationList.Add(r + 2.5f);
                    rotationList.Add(r - 2.5f);
                    rotationList.Add(r + 3f);
                    rotationList.Add(r - 3f);

                    shootTimer = 0;
                    eShoot = true;

                    if (lvl == 2) {
                        ammo[6] -= 3;
                    } else {
                        ammo[6] -= 4;
                    }
                }
            }
            // The firing call leaves eTimer at 2, and eShoot clears on the fourth call after.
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
            if (level == 2) {
                for (int j = 0; j < bulletList.Count; j++) {
                    int count = bulletList.Count;
                    for (int i = 0; i < zombies.Count; i++) {
                        if (zombies[i] != null && Vector2.Distance(bulletList[j].Center, zombies[i].Center) < 20) {
                            zombies[i].CurrentHealth -= 2;
                            bulletList.RemoveAt(j);
                            // Removing at j keeps bulletList and rotationList aligned; the check
                            // below then stops the inner loop and steps j back to the next bullet.
                            rotationList.RemoveAt(j);
                            soundBank.PlayCue("hit");
                        }

                        // Checks every zombie visited, not only the ones hit. A kill spawns Money
                        // one time in four and adds 30 to moneyGained.
                        if (zombies[i].CurrentHealth < 1) {
                            Random rand = new Random();
                            if (rand.Next(0, 4) == 2)
                                moneys.Add(new Money(zombies[i].Position, allTexs));
                            zombies.Remove(zombies[i]);
                            i--;
                            moneyGained += 30;
                        }
                        if (bulletList.Count < count) {
                            j--;
                            break;
                        }
                    }
                }
            } else
                base.list(zombies, moneys);
            // Stores references to the caller's lists, not copies.
            zoms = zombies;
            moneystuff = moneys;
        }
    }
}
