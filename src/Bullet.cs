/*
 * A projectile that moves by a fixed velocity on each Update and reports itself dead after 101
 * updates, or at once after Kill is called.
 */
#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
#endregion

namespace Zombie_Hunters
{
    class Bullet : Sprite
    {
        private int damage;
        private int age;
        private int speed;

        public int Damage
        {
            get { return damage; }
        }

        public bool IsDead()
        {
            return age > 100;
        }

        /// <summary>
        /// Leaves velocity at zero, so the bullet stays put until SetRotation is called.
        /// </summary>
        public Bullet(Texture2D texture, Vector2 position, float rotation,
            int speed, int damage) : base(texture, position)
        {
            this.rotation = rotation;
            this.damage = damage;
            this.speed = speed; 
        }

        /// <summary>
        /// Rotation stays 0 here, and a later SetRotation replaces this velocity.
        /// </summary>
        public Bullet(Texture2D texture, Vector2 position, Vector2 velocity,
            int speed, int damage) : base(texture, position)
        {
            this.damage = damage;
            this.speed = speed;
            this.velocity = velocity * speed;
        }

        public void Kill()
        {
            // Any age above 100 makes IsDead true at once.
            age = 200;
        }

        public void SetRotation(float value)
        {
            rotation = value;
            // Turns (0, -speed) by the angle: 0 aims up the screen and π/2 aims right.
            velocity = Vector2.Transform(new Vector2(0, -speed), Matrix.CreateRotationZ(rotation));
        }

        public override void Update(GameTime gameTime)
        {
            age++;
            position += velocity;
            base.Update(gameTime);
        }
    }
}
