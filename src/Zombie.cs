/*
 * A basic enemy that chases the nearest player through a three-state machine (Wander, Chasing,
 * Caught) with hysteresis, a capped turn rate and a simple rule for stepping around other zombies.
 * Update does all of it each frame: it animates the legs, picks the nearest player, sets the state
 * from distance, derives speed and heading, then applies the move. TurnToFace and WrapAngle are
 * static steering helpers that Wander and Boss1 also use. Health comes from the wave number and is
 * exposed through CurrentHealth for guns to lower.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Collections.Generic;


namespace Zombie_Hunters
{
    class Zombie : Sprite
    {
        protected enum TankAiState { Chasing, Caught, Wander };

        protected Sprite legs;
        protected Texture2D legsTex1;
        protected Texture2D legsTex2;
        protected Texture2D tex;
 
        protected const float TankTurnSpeed = 0.1f;
        protected float MaxTankSpeed;
        /// <summary>
        /// Distances in pixels; Update shifts the boundaries by half the hysteresis, 250, depending
        /// on the current state, so a zombie near a boundary does not flip state every frame.
        /// </summary>
        protected const float TankChaseDistance = 5000f;
        protected const float TankCaughtDistance = 20f;
        protected const float TankHysteresis = 500f;

        protected float tankOrientation;
        protected TankAiState tankState = TankAiState.Wander;
        protected Vector2 tankWanderDirection;
        protected Random random = new Random();
        protected int count = 0;
        /// <summary>
        /// Default for waves up to 15; the constructor raises it for later waves.
        /// </summary>
        protected int Health = 2;

        protected List<Bullet> bulletList = new List<Bullet>();
        protected List<float> rotationList = new List<float>();

        public Zombie(Texture2D t, Texture2D a, Texture2D c, Vector2 loc, int waveNum)
            : base(t, loc)
        {
            // Each later check overwrites the earlier one, so the highest threshold passed wins:
            // wave 27 sets 3, then 4, then 6.
            if(waveNum > 15)
            Health = 3;

            if (waveNum > 20)
            Health = 4;

            if (waveNum > 25)
            Health = 6;

            if (waveNum > 30)
            Health = 7;

            if (waveNum > 35)
            Health = 9;

            if (waveNum > 40)
            Health = 15;

            legs = new Sprite(a, loc);
            tex = t;
            legsTex1 = a;
            legsTex2 = c;

            // Sum of seven NextDouble values in [0, 1), so the speed lies in [0, 7) pixels per
            // Update and clusters around 3.5.
            MaxTankSpeed = (((((float)random.NextDouble() + (float)random.NextDouble() + (float)random.NextDouble() +
                (float)random.NextDouble() + (float)random.NextDouble() + (float)random.NextDouble() + (float)random.NextDouble())))) ;
        }

        public int CurrentHealth
        {
            get { return Health; }
            set { Health = value; }
        }

        public float CurrentSpeed
        {
            get { return MaxTankSpeed; }
        }

        /// <summary>
        /// Axis-aligned box from the top-left position and the texture size; it ignores rotation.
        /// </summary>
        public Rectangle Rect
        {
            get { return new Rectangle((int)position.X, (int)position.Y, texture.Width, texture.Height); }
        }

        public List<Bullet> blist
        {
            get { return bulletList; }
            set { bulletList = value; }
        }

        public List<float> rlist
        {
            get { return rotationList; }
            set { rotationList = value; }
        }
        
        /// <summary>
        /// An overload rather than an override of Sprite.Update. selfNum must be this zombie's
        /// index in zombies so that it skips itself in the blocking check. With no players, nothing
        /// moves or animates.
        /// </summary>
        public virtual void Update(GameTime gameTime, List<Player> p, List<Zombie> zombies, int selfNum)
        {
            if (p.Count > 0)
            {
                count++;

                if (count > 20)
                {
                    legs.Texture = legsTex1;
                    count = 0;
                }
                else if (count > 10)
                {
                    legs.Texture = legsTex2;
                }

                legs.Position = position;

                legs.Update(gameTime);

                // Worked thresholds: a wandering zombie starts chasing within 4750. A chasing one
                // keeps chasing out to 5250, and its caught limit becomes -230, which no distance
                // is below, so it stays Chasing. A wandering zombie within 20 goes straight to
                // Caught, which holds until the player is beyond 270.
                float ChaseDistance = TankChaseDistance;
                float CaughtDistance = TankCaughtDistance;

                if (tankState == TankAiState.Wander)
                {
                    ChaseDistance -= TankHysteresis / 2;
                }
                else if (tankState == TankAiState.Chasing)
                {
                    ChaseDistance += TankHysteresis / 2;
                    CaughtDistance -= TankHysteresis / 2;
                }
                else if (tankState == TankAiState.Caught)
                {
                    CaughtDistance += TankHysteresis / 2;
                }

                // Nearest player by top-left positions; the strict comparison keeps the lower
                // index on a tie.
                float closestDistance = Vector2.Distance(Position, p[0].Position);
                int closestPlayer = 0;
                for (int i = 0; i < p.Count-1; i++)
                {
                    if (closestDistance > Vector2.Distance(Position, p[i+1].Position))
                    {
                        closestDistance = Vector2.Distance(Position, p[i + 1].Position);
                        closestPlayer = i + 1;
                    }
                }

                if (closestDistance > ChaseDistance)
                {
                    tankState = TankAiState.Wander;
                }
                else if (closestDistance > CaughtDistance)
                {
                    tankState = TankAiState.Chasing;
                }
                else
                {
                    tankState = TankAiState.Caught;
                }

                float speed;

                if (tankState == TankAiState.Chasing)
                {
                    // Turns at most 0.1 rad per frame toward the target, so a zombie facing
                    // directly away needs about 32 frames to come round.
                    tankOrientation = TurnToFace(Position, p[closestPlayer].Position,
                        tankOrientation, TankTurnSpeed);
                    rotation = tankOrientation+1.4f;
                    legs.Rotation = rotation;
                    speed = MaxTankSpeed;
                }
                else if (tankState == TankAiState.Wander)
                {
                    // Wandering drifts the heading at a quarter of full speed; rotation is not
                    // touched, so the sprite keeps the angle it last had while chasing.
                    Wander(Position, ref tankWanderDirection, ref tankOrientation,
                        TankTurnSpeed);
                    speed = 0.25f * MaxTankSpeed;
                }
                else
                {
                    speed = 0;
                }

                Vector2 direction = new Vector2((float)Math.Cos(tankOrientation),
                    (float)Math.Sin(tankOrientation));
                // A zombie is blocked when its next center would come within 30 pixels of another
                // zombie that is nearer the target player; it then steps down the screen by its
                // speed instead.
                bool doneCollision = false;

                for (int i = 0; i < zombies.Count; i++)
                {
                    if (selfNum != i)
                    {
                        if (zombies[i] != null && Vector2.Distance(Center + (direction * speed), zombies[i].Center) < 30)
                        {
                            if (Vector2.Distance(zombies[i].Position, p[closestPlayer].Position) < closestDistance)
                                doneCollision = true;
                        }
                    }
                }

                if (!doneCollision)
                position += (direction * speed);
                else
                {
                    position += new Vector2(0, speed);
                }
            }
        }
        

        /// <summary>
        /// Random-walk steering: each call nudges the wander vector by up to 0.25 on each axis,
        /// renormalizes it and turns orientation toward it at 0.15 times turnSpeed, which is 0.015
        /// rad for zombies.
        /// </summary>
        public void Wander(Vector2 position, ref Vector2 wanderDirection, ref float orientation,
            float turnSpeed)
        {
            wanderDirection.X +=
                MathHelper.Lerp(-.25f, .25f, (float)random.NextDouble());
            wanderDirection.Y +=
                MathHelper.Lerp(-.25f, .25f, (float)random.NextDouble());

            // Normalizing a zero vector would divide by its zero length.
            if (wanderDirection != Vector2.Zero)
            {
                wanderDirection.Normalize();
            }

            // The position cancels out, so the target angle is just the angle of wanderDirection.
            orientation = TurnToFace(position, position +
                wanderDirection, orientation, .15f * turnSpeed);
        }

        /// <summary>
        /// Example: current 3.0 and target -3.0 give a raw difference of -6.0, which wraps to about
        /// 0.28 and is clamped to turnSpeed 0.1; the result is 3.1, so the zombie turns the short
        /// way across ±π.
        /// </summary>
        public static float TurnToFace(Vector2 position, Vector2 faceThis,
            float currentAngle, float turnSpeed)
        {
            // consider this diagram:
            //         /|
            //        / |
            // delta /  | y
            //      /   |
            //     /    |
            //     ---*--
            //       x
            // tan(angle) = O / A
            // arctan (O/A) = angle
            // the angle we want to face is atan(delta.y/delta.x)
            float x = faceThis.X - position.X;
            float y = faceThis.Y - position.Y;

            float desiredAngle = (float)Math.Atan2(y, x);
            float difference = WrapAngle(desiredAngle - currentAngle);

            difference = MathHelper.Clamp(difference, -turnSpeed, turnSpeed);

            return WrapAngle(currentAngle + difference);
        }

        /// <summary>
        /// Returns the angle expressed in radians between -Pi and Pi.
        /// </summary>
        public static float WrapAngle(float radians)
        {
            // Each loop shifts by one full turn, so 7.0 becomes about 0.717; exactly ±π is
            // returned unchanged.
            while (radians < -MathHelper.Pi)
            {
                radians += MathHelper.TwoPi;
            }
            while (radians > MathHelper.Pi)
            {
                radians -= MathHelper.TwoPi;
            }
            return radians;
        }

        /// <summary>
        /// Declared virtual, not override, so it is reached only through Zombie-typed references;
        /// the legs are drawn first so the body sits on top.
        /// </summary>
        public virtual void Draw(SpriteBatch spriteBatch)
        {
            legs.Draw(spriteBatch);
            base.Draw(spriteBatch);
        }
    }
}
