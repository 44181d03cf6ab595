/*
 * Base drawable for the game's objects. It keeps a texture, a top-left position, a velocity for
 * subclasses, and a center and origin derived from the texture size. It draws the texture rotated
 * about its middle.
 */
#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
#endregion

namespace Zombie_Hunters
{
    class Sprite
    {
        protected Texture2D texture;

        /// <summary>
        /// Position is the top-left corner; center follows it only when Update runs, so after
        /// setting Position the drawn location lags until the next Update.
        /// </summary>
        protected Vector2 position;
        protected Vector2 velocity;
        protected Vector2 center;
        protected Vector2 origin;

        protected float rotation;

        public Vector2 Center
        {
            get { return center; }
            set { center = value; }
        }

        public Sprite(Texture2D tex, Vector2 pos)
        {
            texture = tex;
            position = pos;
            velocity = Vector2.Zero;
            // Integer halves of the size: a 64x48 texture at (100, 50) gives center (132, 74) and
            // origin (32, 24).
            center = new Vector2(position.X + texture.Width / 2, position.Y + texture.Height / 2);
            origin = new Vector2(texture.Width / 2, texture.Height / 2);
        }

        public Vector2 Position
        {
            get { return position; }
            set { position = value; }
        }

        public float X
        {
            get { return position.X; }
            set { position.X = value; }
        }

        public float Y
        {
            get { return position.Y; }
            set { position.Y = value; }
        }

        public float Rotation
        {
            get { return rotation; }
            set { rotation = value; }
        }

        public Texture2D Texture
        {
            get { return texture; }
            set { texture = value; }
        }

        public Vector2 Origin
        {
            get { return origin; }
            set { origin = value; }
        }

        public Vector2 Velocity
        {
            get { return velocity; }
            set { velocity = value; }
        }

        public virtual void Update(GameTime gameTime)
        {
            center = new Vector2(position.X + texture.Width / 2, position.Y + texture.Height / 2);
        }

        public virtual void Draw(SpriteBatch spriteBatch)
        {
            // Drawing at center with origin at the texture's middle puts the unrotated image back
            // over position and makes it spin about its middle.
            spriteBatch.Draw(texture, center, null, Color.White, rotation, origin, 1.0f, SpriteEffects.None, 0);
        }

        public virtual void Draw(SpriteBatch spriteBatch, Color color)
        {
            spriteBatch.Draw(texture, center, null, color, rotation, origin, 1.0f, SpriteEffects.None, 0);
        }
    }
}
