/*
 * Sets up a zombie type in its constructor, after the base Zombie setup: leg sprite and textures,
 * a random top speed and health that grows with the wave number.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Zombie_Hunters
{
    class SlowZombie : Zombie
    {
        public SlowZombie(Texture2D t, Texture2D a, Texture2D c, Vector2 loc, int waveNum) : base(t, a, c, loc, waveNum)
        {
            legs = new Sprite(a, loc);
            tex = t;
            legsTex1 = a;
            legsTex2 = c;
            // Three random draws added together give each zombie its own speed, with middle values
            // likelier than extremes.
            MaxTankSpeed = ((float)random.NextDouble() + (float)random.NextDouble() + (float)random.NextDouble());
            Health = 3;
            // Later checks overwrite earlier ones, so the highest threshold passed wins: wave 22
            // passes 15 and 20 and gets 6, while wave 15 stays at 3.
            if (waveNum > 15)
                Health = 4;
            if (waveNum > 20)
                Health = 6;
            if (waveNum > 25)
                Health = 8;
            if (waveNum > 30)
                Health = 10;
            if (waveNum > 35)
                Health = 13;
            if (waveNum > 40)
                Health =20;
        }

    }
}
