/*
 * A boss zombie that keeps the base chase-and-wander movement but breaks it up with a repeating
 * three-shot burst. One counter, shootCount, advances on every Update and drives the cycle. Below
 * shootNum the boss walks and animates its legs. From shootNum on it stands still and shows the
 * shooting texture, and three bullets leave at fixed offsets. Past shootNum + 30 the counter
 * resets with a new random threshold. Its bullets sit in the inherited bulletList, with each angle
 * at the same index in rotationList.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Collections.Generic;


namespace Zombie_Hunters
{
    class Boss1 : Zombie
    {
        private AudioEngine audioEngine;
        private WaveBank waveBank;
        private SoundBank soundBank;

        private Texture2D bulletTex;
        private Texture2D regularTex;
        private Texture2D shootTex;

        private int shootCount = 0;
        private int shootNum = 100;

        public Boss1(Texture2D t, Texture2D a, Texture2D c, Vector2 loc, AudioEngine audio,
            WaveBank w, SoundBank s,Texture2D bTex, Texture2D tex2, int waveNum)
            : base(t, a, c, loc, waveNum)
        {
            legs = new Sprite(a, loc);
            bulletTex = bTex;
            tex = t;

            // shootTex is the texture t that the base Sprite starts with, while regularTex (tex2)
            // is the walking body, so the first Update already swaps to tex2.
            shootTex = t;
            legsTex1 = a;
            legsTex2 = c;

            // Re-rolls the speed the way the base class does: seven NextDouble values in [0, 1)
            // are summed, so the speed lies in [0, 7) and clusters around 3.5.
            MaxTankSpeed = (((((float)random.NextDouble() + (float)random.NextDouble() + (float)random.NextDouble() +
                (float)random.NextDouble() + (float)random.NextDouble() + (float)random.NextDouble() + (float)random.NextDouble()))));

            Health = 1;

            audioEngine = audio;
            waveBank = w;
            soundBank = s;

            // This last assignment wins over the wave-based value from the base constructor and
            // over the 1 above, so every boss starts at 40 whatever the wave.
            Health = 40;
            regularTex = tex2;
        }
        
        public override void Update(GameTime gameTime, List<Player> p, List<Zombie> zombies, int selfNum)
        {
            // Counted before the player check, so it keeps rising while no players exist; when
            // players return, a count already past shootNum + 30 is reset on that first pass.
            shootCount++;

            for (int i = 0; i < bulletList.Count; i++)
            {
                // SetRotation rebuilds each velocity from the stored angle, so index i of the two
                // lists must stay paired.
                bulletList[i].SetRotation(rotationList[i]);
                bulletList[i].Update(gameTime);
            }
            

            if (p.Count > 0)
            {

                legs.Position = position;

                legs.Update(gameTime);

                // With shootNum 100, counts 101 to 130 show shootTex; every count up to 100 takes
                // the else branch, because shootCount is at least 1 here.
                if (shootCount > shootNum)
                    texture = shootTex;
                else if (shootCount > 0)
                    texture = regularTex;

                // Shots fall at shootNum + 15, + 18 and + 21, which is 115, 118 and 121 for
                // shootNum 100; the turning code below keeps running, so each shot takes the
                // rotation the boss has at that moment.
                if (shootCount == shootNum+15)
                {
                    soundBank.PlayCue("shoot");
                    // Speed 5, damage 1, spawned 10 pixels up and left of center; the bullet
                    // starts moving on the next Update, when the loop at the top calls
                    // SetRotation.
                    bulletList.Add(new Bullet(bulletTex,
                    Vector2.Subtract(center, new Vector2(10, 10)),
                    rotation, 5, 1));

                    rotationList.Add(rotation);
                }

                if (shootCount == shootNum+18)
                {
                    soundBank.PlayCue("shoot");
                    bulletList.Add(new Bullet(bulletTex,
                    Vector2.Subtract(center, new Vector2(10, 10)),
                    rotation, 5, 1));

                    rotationList.Add(rotation);
                }

                if (shootCount == shootNum+21)
                {
                    soundBank.PlayCue("shoot");
                    bulletList.Add(new Bullet(bulletTex,
                    Vector2.Subtract(center, new Vector2(10, 10)),
                    rotation, 5, 1));

                    rotationList.Add(rotation);
                }

                // Reached ten counts after the third shot: restores the walking body, rolls
                // shootNum in 75..199 (Next excludes 200) and restarts the count.
                if (shootCount > shootNum + 30)
                {
                    texture = regularTex;
                    shootNum = random.Next(75, 200);
                    shootCount = 0;
                }

                // Legs animate only while walking: counts 11 to 20 show legsTex2, and at 21 they
                // return to legsTex1 and count restarts.
                if (shootCount < shootNum)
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
                }

                // From here the state choice and nearest-player pick match Zombie.Update; only the
                // final move differs.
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

                float closestDistance = Vector2.Distance(Position, p[0].Position);
                int closestPlayer = 0;

                for (int i = 0; i < p.Count - 1; i++)
                {
                    if (closestDistance > Vector2.Distance(Position, p[i + 1].Position))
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
                    tankOrientation = TurnToFace(Position, p[closestPlayer].Position,
                        tankOrientation, TankTurnSpeed);
                    rotation = tankOrientation + 1.4f;
                    legs.Rotation = rotation;
                    speed = MaxTankSpeed;
                }
                else if (tankState == TankAiState.Wander)
                {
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

                // No movement from shootCount == shootNum until the reset, so the boss stands
                // still while it aims and fires.
                if (shootCount < shootNum)
                {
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
        }

        /// <summary>
        /// Bullets go first so the boss is drawn over its shots; base.Draw is Zombie.Draw, which
        /// draws the legs before the body.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch)
        {
            foreach (Bullet b in bulletList)
            {
                b.Draw(spriteBatch);
            }

            legs.Draw(spriteBatch);
            base.Draw(spriteBatch);
        }
    }
}
