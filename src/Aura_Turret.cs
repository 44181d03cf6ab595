/*
 * Builds a turret that hands its textures, position and audio objects straight to Turret and adds
 * no behaviour of its own.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;

namespace Zombie_Hunters {
    class Aura_Turret : Turret {
        public Aura_Turret(Texture2D texture, Texture2D bulletTexture, Vector2 position, Texture2D[] allTex, AudioEngine ad, WaveBank w, SoundBank s)
            : base(texture, bulletTexture, position, allTex, ad, w, s) { }
    }
}
