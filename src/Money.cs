/*
 * Represents a pickup whose kind is rolled once at construction and whose effect is applied to a
 * stats array when it is collected. A one-in-three roll makes it money. Otherwise a second roll
 * picks one of four kinds, so each of those turns up one time in six. Update counts elapsed
 * seconds and raises destroy after 10.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Zombie_Hunters {
    class Money : Sprite {
        private Random r = new Random();
        private int rndNum = 0;
        private string str = "";
        private float time = 0;
        private bool timeAbove = false;

        public Money(Vector2 loc, Texture2D[] texs)
            : base(texs[29], loc) {
            rndNum = r.Next(0, 3);
            // Next(0, 3) yields 0, 1 or 2, so only 1 gives money.
            if (rndNum == 0 || rndNum == 2 || rndNum == 3) {
                str = "other";
            } else {
                str = "money";
                texture = texs[29];
            }
            if (str.Equals("other")) {
                rndNum = r.Next(0, 4);
                if (rndNum == 0) {
                    str = "ae";
                    texture = texs[31];
                } else if (rndNum == 1) {
                    str = "ee";
                    texture = texs[32];
                } else if (rndNum == 2) {
                    str = "se";
                    texture = texs[33];
                } else if (rndNum == 3 || rndNum == 4) {
                    str = "health";
                    texture = texs[30];
                }
            }
        }

        #region getters

        public bool destroy { get { return timeAbove; } }

        #endregion

        /// <summary>
        /// Changes the passed array in place and returns it. stats[8] gets 100; every other kind
        /// adds to an even index capped by the next index up. For example, stats[4] = 95 with
        /// stats[5] = 100 ends at 100.
        /// </summary>
        public int[] updateStats(int[] stats) {
            if (str.Equals("money")) stats[8] += 100;
            else if (str.Equals("ae")) {
                stats[4] += 10;
                if (stats[4] > stats[5]) stats[4] = stats[5];
            } else if (str.Equals("ee")) {
                stats[2] += 10;
                if (stats[2] > stats[3]) stats[2] = stats[3];
            } else if (str.Equals("se")) {
                stats[6] += 10;
                if (stats[6] > stats[7]) stats[6] = stats[7];
            } else if (str.Equals("health")) {
                stats[0] += 2;
                if (stats[0] > stats[1]) stats[0] = stats[1];
            }
            return stats;
        }

        public override void Update(GameTime gameTime) {
            // time stops growing once it reaches 10, and the next call sets the flag.
            if (time < 10)
                time += (float)gameTime.ElapsedGameTime.TotalSeconds;
            else
                timeAbove = true;
            base.Update(gameTime);
        }


    }
}
