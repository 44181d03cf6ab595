/*
 * Builds a fast zombie whose speed is random and whose health rises with the wave number.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;

namespace Zombie_Hunters
{
    class FastZombie : Zombie
    {
        public FastZombie(Texture2D t, Texture2D a, Texture2D c, Vector2 loc, int waveNum)
            : base(t, a, c, loc, waveNum)
        {
            legs = new Sprite(a, loc);
            tex = t;
            legsTex1 = a;
            legsTex2 = c;
            // Summing twelve values in [0, 1) gives a speed in [0, 12) that clusters around 6.
            MaxTankSpeed = (float)random.NextDouble() + (float)random.NextDouble() + (float)random.NextDouble() + (float)random.NextDouble() + (float)random.NextDouble() + (float)random.NextDouble() + (float)random.NextDouble() + (float)random.NextDouble() + (float)random.NextDouble() + (float)random.NextDouble() + (float)random.NextDouble() + (float)random.NextDouble();
            Health = 1;
            // Each later check overwrites the earlier one, so the highest threshold passed wins.
            // Wave 15 or below gives 1, wave 22 gives 3 and wave 41 gives 10.
            if (waveNum > 15)
                Health = 2;
            if (waveNum > 20)
                Health = 3;
            if (waveNum > 25)
                Health = 4;
            if (waveNum > 30)
                Health = 5;
            if (waveNum > 35)
                Health = 6;
            if (waveNum > 40)
                Health = 10;
        }
    }
}
