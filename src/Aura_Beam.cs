/*
 * Fires a stream from the right trigger while ammo[4] is positive, and spends ammo through a
 * separate counter rather than per bullet. Each shot restarts eTimer, which holds eShoot true.
 * Each time eTimer passes 5 it advances countShots, and ammo[4] drops by one when countShots
 * reaches 2 at level 1, or 3 at other levels.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;

namespace Zombie_Hunters {
    class Aura_Beam : Gun {
        /// <summary>
        /// Reset to zero each time it takes a unit of ammo.
        /// </summary>
        private int countShots = 0;

        public Aura_Beam(PlayerIndex i, Texture2D t, Texture2D a, Sprite e, int[] am, Texture2D[] allTex, AudioEngine ad, WaveBank w, SoundBank s)
            : base(i, t, a, e, am, allTex, ad, w, s) { }

        public override void shoot(float r, Vector2 c, GameTime gameTime) {
            // Capped at 2 and fired when above 1, so a held trigger releases a bullet on every
            // second call.
            if (shootTimer < 2)
                shootTimer++;

            GamePadState cState = GamePad.GetState(index);
            if (cState.IsButtonDown(Buttons.RightTrigger) && ammo[4] > 0) {
                if (lvl == 2) {
                    if (shootTimer > 1) {
                        eTimer++;
                        eShoot = true;
                        bulletList.Add(new Bullet(tex, Vector2.Subtract(c, new Vector2(7f, 7f)), r, 5, 1));

                        rotationList.Add(r);
                        shootTimer = 0;
                        eShoot = true;
                    }
                } else {
                    if (shootTimer > 1) {
                        eTimer++;
                        eShoot = true;
                        bulletList.Add(new Bullet(tex, Vector2.Subtract(c, new Vector2(7f, 7f)), r, 2, 1));

                        rotationList.Add(r);
                        shootTimer = 0;
                        eShoot = true;
                    }
                }
            }
            // With the trigger held, eTimer passes 5 once every four calls, which is two bullets,
            // so one unit of ammo[4] lasts four bullets at level 1 and six at other levels.
            if (eTimer != 0) {
                eTimer++;
                if (eTimer > 5) {
                    countShots++;
                    eShoot = false;
                    eTimer = 0;
                    if (level == 1) {
                        if (countShots == 2) {
                            ammo[4] -= 1;
                            countShots = 0;
                        }
                    } else {
                        if (countShots == 3) {
                            ammo[4] -= 1;
                            countShots = 0;
                        }
                    }
                }
            }
            prevPad = cState;
        }
    }
}
