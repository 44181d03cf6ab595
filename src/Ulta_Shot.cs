/*
 * Fires a splitting shot from the right trigger that draws 8 units from each of ammo[2], ammo[4]
 * and ammo[6]. At level 1 a shot leaves every 33 calls, otherwise every 22. In list, a bullet that
 * hits a zombie is replaced by two fragments angled at r ± 1, plus two at r ± 0.5 when lvl is 2.
 * So bulletList grows on each hit, and its indices shift as the hit bullet is removed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;

namespace Zombie_Hunters {
    class Ulta_Shot : Gun {
        /// <summary>
        /// The texture array passed in; list takes the fragment textures at indices 26 and 7 from
        /// it.
        /// </summary>
        private Texture2D[] alltexs;
        private List<bool> firstBullet = new List<bool>();
        public Ulta_Shot(PlayerIndex i, Texture2D t, Texture2D a, Sprite e, int[] am, Texture2D[] allTex, AudioEngine ad, WaveBank w, SoundBank s)
            : base(i, t, a, e, am, allTex, ad, w, s) {
            alltexs = allTex;
        }

        public override void shoot(float r, Vector2 c, GameTime gameTime) {
            GamePadState cState = GamePad.GetState(index);
            if (level == 1) {
                if (shootTimer < 33)
                    shootTimer++;

                // Each of the three ammo slots must hold at least 8, the cost of one shot.
                if (cState.IsButtonDown(Buttons.RightTrigger) && ammo[4] > 7 && ammo[2] > 7 && ammo[6] > 7) {
                    if (shootTimer > 32) {
                        eTimer++;
                        eShoot = true;
                        bulletList.Add(new Bullet(tex, Vector2.Subtract(c, new Vector2(7f, 7f)), r, 8, 1));
                        soundBank.PlayCue("shoot");
                        firstBullet.Add(true);
                        rotationList.Add(r);
                        shootTimer = 0;
                        eShoot = true;

                        ammo[2] -= 8;
                        ammo[4] -= 8;
                        ammo[6] -= 8;
                    }
                }
            } else {
                if (shootTimer < 22)
                    shootTimer++;

                if (cState.IsButtonDown(Buttons.RightTrigger) && ammo[4] > 7 && ammo[2] > 7 && ammo[6] > 7) {
                    if (shootTimer > 21) {
                        eTimer++;
                        eShoot = true;
                        bulletList.Add(new Bullet(tex, Vector2.Subtract(c, new Vector2(7f, 7f)), r, 8, 1));
                        soundBank.PlayCue("shoot");
                        firstBullet.Add(true);
                        rotationList.Add(r);
                        shootTimer = 0;
                        eShoot = true;
                        ammo[2] -= 8;
                        ammo[4] -= 8;
                        ammo[6] -= 8;
                    }
                }
            }
            if (eTimer != 0) {
                eTimer++;
                if (eTimer > 5) {
                    eShoot = false;
                    eTimer = 0;
                }
            }
            prevPad = cState;
        }

        /// <summary>
        /// The bullets appended on a hit start at the far edge of the zombie that was hit and are
        /// scanned from the next frame, so a split bullet can hit another zombie and split again.
        /// </summary>
        public override void list(List<Zombie> zombies, List<Money> moneys) {
            // Only bullets present at entry are scanned; fragments appended during this pass lie
            // past fired.
            int fired = bulletList.Count;
            for (int j = 0; j < fired; j++) {
                int count = bulletList.Count;
                for (int i = 0; i < zombies.Count; i++) {
                    if (zombies[i] != null && Vector2.Distance(bulletList[j].Center, zombies[i].Center) < 20) {
                        // Rotation is read before RemoveAt, since index j is about to go away. The
                        // fragments start 20 past the zombie's center along the bullet's path.
                        float r = rotationList[j];
                        // For r = 0 the offset is (0, -20), so the fragments start 20 above the
                        // zombie's center.
                        Vector2 c = zombies[i].Center + 20 * new Vector2((float)Math.Sin(r), -(float)Math.Cos(r));
                        if (level == 1) {
                            zombies[i].CurrentHealth -= 1;
                            soundBank.PlayCue("hit");
                        } else {
                            zombies[i].CurrentHealth -= 3;
                            soundBank.PlayCue("hit");
                        }

                        // Each fragment starts at c minus (7, 7) and takes 14 as the fourth
                        // argument, where the fired bullet took 8.
                        bulletList.Add(new Bullet(alltexs[26], Vector2.Subtract(c, new Vector2(7f, 7f)), r + 1f, 14, 1));
                        rotationList.Add(r + 1f);
                        bulletList.Add(new Bullet(alltexs[26], Vector2.Subtract(c, new Vector2(7f, 7f)), r - 1f, 14, 1));
                        rotationList.Add(r - 1f);
                        if (lvl == 2) {
                            bulletList.Add(new Bullet(alltexs[7], Vector2.Subtract(c, new Vector2(7f, 7f)), r + 0.5f, 14, 1));
                            rotationList.Add(r + .5f);
                            bulletList.Add(new Bullet(alltexs[7], Vector2.Subtract(c, new Vector2(7f, 7f)), r - 0.5f, 14, 1));
                            rotationList.Add(r - .5f);
                        }
                        // Removed only after the fragments are appended, so the list grows by 1
                        // net when lvl is not 2 and by 3 when it is.
                        bulletList.RemoveAt(j);

                        rotationList.RemoveAt(j);
                    }

                    // Checked for every zombie visited. A kill spawns Money when Next(0, 4)
                    // returns 2 and adds 15.
                    if (zombies[i].CurrentHealth < 1) {
                        Random rand = new Random();
                        if (rand.Next(0, 4) == 2)
                            moneys.Add(new Money(zombies[i].Position, allTexs));
                        zombies.Remove(zombies[i]);
                        i--;
                        moneyGained += 15;
                    }
                    // The count only rises on a hit, so the test uses != rather than <. Removing j
                    // shifts the unscanned originals down one, so fired drops along with j. For
                    // example, three bullets at entry and a hit on bullet 0 with lvl not 2 leave
                    // originals at 0 and 1 and fragments at 2 and 3; fired becomes 2 and the scan
                    // resumes at 0.
                    if (bulletList.Count != count) {
                        j--;
                        fired--;
                        break;
                    }
                }
            }
            // Keeps references to the caller's lists.
            zoms = zombies;
            moneystuff = moneys;
        }
    }
}
