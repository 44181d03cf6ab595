/*
 * Runs an automated turret that turns toward the nearest zombie within 500 units and fires pairs
 * of bullets while any zombie exists. Update picks an AI state from the nearest distance, adjusts
 * the heading, then calls change. change fires on a timer, spends one health per volley, resolves
 * bullet hits against zombies, and removes dead ones, sometimes adding money. The bullet, zombie
 * and money lists are exposed through getters. Draw moves and draws bullets using the GameTime
 * saved by Update, so Update must run before the first Draw.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Zombie_Hunters
{
    class Turret: Sprite
    {
        enum Direction { up, down, left, right };
        private Texture2D tex;
        const float TankTurnSpeed = 0.1f;
        const float TankChaseDistance = 1000;
        const float TankCaughtDistance = 20;
        /// <summary>
        /// Used as the search radius: only zombies closer than 500 units can be targeted.
        /// </summary>
        const float TankHysteresis = 500;

        enum TankAiState { Chasing, Caught, Wander }
        TankAiState tankState = TankAiState.Wander;

        float MaxTankSpeed;
        float tankOrientation;
        Random random = new Random();

        Vector2 tankWanderDirection;
        /// <summary>
        /// Starts at 60 and drops by one per volley.
        /// </summary>
        protected int Health = 60;
        /// <summary>
        /// Parallel lists: bulletList[i] always moves and draws with rotationList[i], so every add
        /// and remove touches both at the same index.
        /// </summary>
        protected List<Bullet> bulletList = new List<Bullet>();
        protected List<float> rotationList = new List<float>();

        protected int shootTimer = 0;
        protected GameTime gameTime;
        /// <summary>
        /// zList and moneystuff hold the lists passed to the last change call, and getZombies and
        /// getMoneys return them.
        /// </summary>
        protected List<Zombie> zList = new List<Zombie>();
        protected Texture2D bulletTex;
        protected List<Money> moneystuff;
        protected Texture2D[] allTexs;

        protected AudioEngine audioEngine;
        protected WaveBank waveBank;
        protected SoundBank soundBank;
        

        public Turret(Texture2D t, Texture2D bTex, Vector2 loc, Texture2D[] allTex, AudioEngine ad, WaveBank w, SoundBank s)
            : base(t, loc)
        {
            audioEngine = ad;
            waveBank = w;
            soundBank = s;
            tex = t;
            MaxTankSpeed = (float)random.NextDouble() + (float)random.NextDouble() + (float)random.NextDouble();
            bulletTex = bTex;
            allTexs = allTex;
        }

        public int CurrentHealth
        {
            get { return Health; }
            set { Health = value; }
        }

        public void Update(GameTime g, List<Zombie> p, List<Money> moneys)
        {
            // The audio engine is advanced once per turret update.
            audioEngine.Update();
            gameTime = g;
            float tankChaseDistanceTemp = TankChaseDistance;
            // With these constants, in Wander the chase threshold becomes 750 and caught stays 20.
            // In Chasing they become 1250 and -230, and in Caught the caught threshold becomes
            // 270. Since the nearest distance never exceeds 500, a Chasing turret stays Chasing.
            float tankCaughtDistanceTemp = TankCaughtDistance;

          
            if (tankState == TankAiState.Wander)
            {
                tankChaseDistanceTemp -= 250;
            }
            else if (tankState == TankAiState.Chasing)
            {
                tankChaseDistanceTemp += 250;
                tankCaughtDistanceTemp -= 250;

            }
            else if (tankState == TankAiState.Caught)
            {
                tankCaughtDistanceTemp += 250;
            }

                // Starting at 500 means only nearer zombies count. If none is nearer, closestZombie
                // stays 0 and the distance stays 500.
                float closestDistance = TankHysteresis;
                int closestZombie = 0;
                for (int i = 0; i < p.Count; i++)
                {
                    float dist = Vector2.Distance(Position, p[i].Position);
                    if (closestDistance > dist)
                    {
                        closestDistance = dist;
                        closestZombie = i;
                    }

                }

                if (closestDistance > tankChaseDistanceTemp)
                {
                    tankState = TankAiState.Wander;
                }
                else if (closestDistance > tankCaughtDistanceTemp)
                {
                    tankState = TankAiState.Chasing;
                }
                else
                {
                    tankState = TankAiState.Caught;
                }


                // Turning needs at least one zombie, since with an empty list closestZombie is 0
                // and indexing would fail. Rotation is the heading plus 1.57 radians, about a
                // quarter turn.
                if (tankState == TankAiState.Chasing)
                {
                    if (p.Count > 0)
                    {
                        tankOrientation = TurnToFace(Position, p[closestZombie].Position,
                                                 tankOrientation, TankTurnSpeed);
                        rotation = tankOrientation + 1.57f;
                    }
                }
                else if (tankState == TankAiState.Wander)
                {
                    // Wandering changes only tankOrientation; rotation keeps its last value.
                    Wander(Position, ref tankWanderDirection, ref tankOrientation, TankTurnSpeed);
                }
                
                    // change runs on every update whatever the state, so firing depends only on
                    // the timer and on any zombie existing, not on range.
                    change(p, moneys);

                

            base.Update(gameTime);
            
        }

        public virtual void change(List<Zombie> zombies, List<Money> moneys)
        {
            if (zombies.Count > 0)
            {
                // The timer climbs to 8 and a volley fires when it gets there, then resets to 0.
                // While zombies exist the turret fires every eighth call.
                if (shootTimer < 8)
                {
                    shootTimer++;
                }
                if (shootTimer > 7)
                {
                    soundBank.PlayCue("shoot");
                    // When rotation is near 0 or near ±π (below -2.5, above 2.5, or within 0.5 of
                    // zero), the two barrels are offset along X by 2 and 16. Otherwise they are
                    // offset along Y. Both bullets travel at speed 8.
                    if (rotation < -2.5f || rotation > 2.5 || (rotation < .5 && rotation > -.5))
                    {
                        bulletList.Add(new Bullet(bulletTex, (Vector2.Subtract(center, new Vector2(2, 7))), rotation, 8, 1));
                        rotationList.Add(rotation);
                        bulletList.Add(new Bullet(bulletTex, (Vector2.Subtract(center, new Vector2(16, 7))), rotation, 8, 1));
                        rotationList.Add(rotation);
                    }
                    else
                    {
                        bulletList.Add(new Bullet(bulletTex, (Vector2.Subtract(center, new Vector2(7, 2))), rotation, 8, 1));
                        rotationList.Add(rotation);
                        bulletList.Add(new Bullet(bulletTex, (Vector2.Subtract(center, new Vector2(7, 16))), rotation, 8, 1));
                        rotationList.Add(rotation);
                    }
                    shootTimer = 0;

                    // Firing continuously, the turret spends its 60 starting health in 480 calls.
                    Health--;
                }
            }

            for (int i = 0; i < bulletList.Count; i++)
            {
                
                
                    for (int j = 0; j < zombies.Count; j++)
                    {
                        // The hit radius reuses TankCaughtDistance (20 units). The break stops the
                        // zombie scan for a bullet that has just been removed, and stepping i back
                        // lets the bullet that slid into slot i be scanned next.
                        if (zombies[j] != null && Vector2.Distance(bulletList[i].Center, zombies[j].Center) < TankCaughtDistance)
                        {
                            zombies[j].CurrentHealth-=2;
                            bulletList.RemoveAt(i);
                            rotationList.RemoveAt(i);
                            soundBank.PlayCue("hit");
                            i--;
                            break;
                        }
                        // Every zombie reached in the scan is checked, hit or not. A dead one is
                        // removed, j steps back so the next is not skipped, and one death in four
                        // drops money at its position.
                        if (zombies[j].CurrentHealth < 1)
                        {
                            Random rnd = new Random();
                            if(rnd.Next(0,4)==2)
                            moneys.Add(new Money(zombies[j].Position, allTexs));
                            zombies.Remove(zombies[j]);
                            j--;

                        }
                    }
                
                   
            }
            // Stores the list references for the getters.
            zList = zombies;
            moneystuff = moneys;
        }

        public List<Zombie> getZombies
        {
            get { return zList; }
        }

        public List<Money> getMoneys
        {
            get { return moneystuff; }
        }

        public List<Bullet> getBullets
        {
            get { return bulletList; }
        }

        public List<float> getRotations
        {
            get { return rotationList; }
        }

        /// <summary>
        /// Each call nudges both components by up to ±0.25 and renormalizes unless the vector is
        /// zero. It then turns toward that direction at 15 percent of turnSpeed, which is 0.015
        /// radians per call for this turret.
        /// </summary>
        public void Wander(Vector2 position, ref Vector2 wanderDirection,
                                                    ref float orientation, float turnSpeed)
        {
      
                // Start by changing the direction by a small amount.
                wanderDirection.X += MathHelper.Lerp(-0.25f, 0.25f,
                                                    (float)random.NextDouble());
                wanderDirection.Y += MathHelper.Lerp(-0.25f, 0.25f,
                                                    (float)random.NextDouble());

                // Make sure the direction remains normalized.
                if (wanderDirection != Vector2.Zero)
                {
                    wanderDirection.Normalize();
                }

                // Then turn towards that direction.
                orientation = TurnToFace(position, position + wanderDirection,
                                         orientation, .15f * turnSpeed);
            
        }

        /// <summary>
        /// Returns an angle in [-π, π] that moves at most turnSpeed toward the target. For example,
        /// at angle 0 facing a point straight along +Y (π/2) with speed 0.1, the result is 0.1.
        /// </summary>
        public static float TurnToFace(Vector2 position, Vector2 faceThis,
                                        float currentAngle, float turnSpeed)
        {


            // We need to know the vector from our position to our target.
            float x = faceThis.X - position.X;
            float y = faceThis.Y - position.Y;

            // Work out the angle we need to turn.
            float targetAngle = (float)Math.Atan2(y, x);

            // Work out the distance to turn.
            float turnDistance = WrapAngle(targetAngle - currentAngle);

            // Clamp that by our maximum turn speed.
            turnDistance = MathHelper.Clamp(turnDistance, -turnSpeed, turnSpeed);

            // Return the new angle, wrapped into a reasonable range.
            return WrapAngle(currentAngle + turnDistance);
        }

        /// <summary>
        /// Adds or subtracts 2π until the angle lies in [-π, π]. For example, 4 becomes about
        /// -2.28.
        /// </summary>
        public static float WrapAngle(float radians)
        {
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
        /// Draw also advances each bullet with the GameTime from the last Update, so bullet
        /// movement is tied to draw calls. The turret sprite is drawn last, over its bullets.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch)
        {
            for (int i = 0; i < bulletList.Count; i++)
            {
                Bullet t = bulletList[i];
                t.SetRotation(rotationList[i]);
                t.Update(gameTime);
                t.Draw(spriteBatch);

            }

            base.Draw(spriteBatch);
        }
    }

}
