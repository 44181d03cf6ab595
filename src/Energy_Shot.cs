/*
 * Fires energy shots from the right trigger, drawing on ammo[2], and applies their hits to zombies
 * at every level. At level 1 one bullet leaves every 30 calls; at other levels a pair leaves every
 * 20 calls, still for one unit of ammo. Bullets and their rotations go into bulletList and
 * rotationList at matching indices, which list relies on when it removes a hit bullet from both. A
 * hit takes 3 health, and each kill adds 15 to moneyGained.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;

namespace Zombie_Hunters {
    class Energy_Shot : Gun {
        public Energy_Shot(PlayerIndex i, Texture2D t, Texture2D a, Sprite e, int[] am, Texture2D[] allTex, AudioEngine ad, WaveBank w, SoundBank s)
            : base(i, t, a, e, am, allTex, ad, w, s) {
        }

        public override void shoot(float r, Vector2 c, GameTime gameTime) {
            GamePadState cState = GamePad.GetState(index);
            if (level == 1) {
                // Capped at 30 and fired when above 29, so a held trigger shoots once per 30
                // calls. The branch for other levels uses 20 in the same way.
                if (shootTimer < 30)
                    shootTimer++;

                if (cState.IsButtonDown(Buttons.RightTrigger) && ammo[2] > 0) {
                    if (shootTimer > 29) {
                        eTimer++;
                        eShoot = true;
                        bulletList.Add(new Bullet(tex, Vector2.Subtract(c, new Vector2(7f, 7f)), r, 8, 1));
                        soundBank.PlayCue("shoot");
                        rotationList.Add(r);
                        shootTimer = 0;
                        eShoot = true;
                        ammo[2] -= 1;
                    }
                }
            } else {
                if (shootTimer < 20)
                    shootTimer++;

                if (cState.IsButtonDown(Buttons.RightTrigger) && ammo[2] > 0) {
                    if (shootTimer > 19) {
                        eTimer++;
                        eShoot = true;
                        // Angles within 0.5 of zero or past ±2.5 spread the pair along x at
                        // offsets 2 and 16; other angles spread it along y. The 14-pixel gap is
                        // the same either way.
                        if (r < -2.5f || r > 2.5 || (r < 0.5f && r > -0.5f)) {
                            bulletList.Add(new Bullet(tex, Vector2.Subtract(c, new Vector2(2f, 7f)), r, 8, 1));
                            rotationList.Add(r);
                            bulletList.Add(new Bullet(tex, Vector2.Subtract(c, new Vector2(16f, 7f)), r, 8, 1));
                            rotationList.Add(r);
                        } else {
                            bulletList.Add(new Bullet(tex, Vector2.Subtract(c, new Vector2(7f, 2f)), r, 8, 1));
                            rotationList.Add(r);
                            bulletList.Add(new Bullet(tex, Vector2.Subtract(c, new Vector2(7f, 16f)), r, 8, 1));
                            rotationList.Add(r);
                        }
                        soundBank.PlayCue("shoot");
                        shootTimer = 0;
                        eShoot = true;
                        ammo[2] -= 1;
                    }
                }
            }
            // Keeps eShoot true for a few calls after a shot. The firing call leaves eTimer at 2,
            // and eShoot clears on the fourth call after.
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
                // This is the bullet count before scanning zombies; a drop below it means bullet j
                // was consumed.
                int count = bulletList.Count;
                for (int i = 0; i < zombies.Count; i++) {
                    if (zombies[i] != null && Vector2.Distance(bulletList[j].Center, zombies[i].Center) < 20) {
                        zombies[i].CurrentHealth -= 3;
                        // Removing index j from both lists keeps them aligned; the check at the
                        // bottom then leaves the inner loop and steps j back to the next bullet.
                        bulletList.RemoveAt(j);
                        rotationList.RemoveAt(j);
                        soundBank.PlayCue("hit");
                    }

                    // Runs for every zombie visited, so a zombie left under 1 health by any
                    // earlier damage is also removed here. Money spawns when Next(0, 4) rolls 2,
                    // one time in four.
                    if (zombies[i].CurrentHealth < 1) {
                        Random rand = new Random();
                        if (rand.Next(0, 4) == 2)
                            moneys.Add(new Money(zombies[i].Position, allTexs));
                        zombies.Remove(zombies[i]);
                        i--;
                        moneyGained += 15;
                    }
                    if (bulletList.Count < count) {
                        j--;
                        break;
                    }
                }
            }
            zoms = zombies;
            moneystuff = moneys;
        }
    }
}
