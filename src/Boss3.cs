/*
 * Drives a tougher boss that counts Update calls into cycles of moving and then firing, like the
 * chasing-and-firing boss, but picks one of two attack patterns at random for each cycle. In the
 * pattern selected by atk1, it stops and fires one bullet per call over a long window. Otherwise
 * it fires three spaced shots and keeps turning toward the nearest player while firing. The choice
 * is made in the constructor and redrawn at the end of every burst. Both branches share the
 * distance-based AI states, leg animation, neighbour-avoidance steering and the parallel
 * bulletList and rotationList.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Collections.Generic;

namespace Zombie_Hunters
{
    /// <summary>
    /// Inherits Boss1's fields and AI helpers; only the construction values and Update differ.
    /// </summary>
    class Boss3 : Boss1
    {
        AudioEngine audioEngine;
        WaveBank waveBank;
        SoundBank soundBank;
        Texture2D bulletTex, regularTex, shootTex;
        /// <summary>
        /// shootCount counts calls in the current cycle and shootNum marks where firing starts.
        /// Both patterns share these two counters.
        /// </summary>
        int shootCount = 0, shootNum = 100;
        /// <summary>
        /// rnd is used only for choosing the attack pattern; speed and cycle lengths come from the
        /// inherited random.
        /// </summary>
        Random rnd = new Random();
        /// <summary>
        /// True selects the continuous-fire pattern, false the three-shot pattern.
        /// </summary>
        bool atk1;

        public Boss3(Texture2D t, Texture2D a, Texture2D c, Vector2 loc, AudioEngine audio, WaveBank w, SoundBank s, Texture2D bTex, Texture2D tex2, int wa)
            : base(t, a, c, loc, audio, w, s, bTex, tex2, wa)
        {
            legs = new Sprite(a, loc);

            bulletTex = bTex;

            tex = t;
            shootTex = t;
            legsTex1 = a;
            legsTex2 = c;

            // Summing twelve values in [0, 1) gives a speed in [0, 12) that clusters tightly
            // around 6, so this boss is usually much faster than one whose speed sums three
            // values.
            MaxTankSpeed = (float)random.NextDouble() + (float)random.NextDouble() + (float)random.NextDouble() + (float)random.NextDouble() + (float)random.NextDouble() + (float)random.NextDouble() + (float)random.NextDouble() + (float)random.NextDouble() + (float)random.NextDouble() + (float)random.NextDouble() + (float)random.NextDouble() + (float)random.NextDouble();
            Health = 1;
            audioEngine = audio;
            waveBank = w;
            soundBank = s;

            // Starting health of this boss is 400.
            Health = 400;
            regularTex = tex2;

            // Next(0, 2) returns 0 or 1, an even chance of starting with either pattern.
            int b = rnd.Next(0, 2);
            if (b == 0)
                atk1 = false;
            else
                atk1 = true;
        }

        public override void Update(GameTime gameTime, List<Player> p, List<Zombie> zombies, int selfNum)
        {
            shootCount++;

            // Bullets move before the pattern branch, so existing bullets keep flying in either
            // pattern and even with no players. Each bullet takes its angle from the same index in
            // rotationList.
            for (int i = 0; i < bulletList.Count; i++)
            {
                bulletList[i].SetRotation(rotationList[i]);
                bulletList[i].Update(gameTime);
            }

            if (atk1)
            {
                // Continuous-fire pattern. With no players nothing below runs, but shootCount
                // still rises.
                if (p.Count > 0)
                {
                    legs.Position = position;
                    legs.Update(gameTime);

                    // The shooting texture shows from the first call past shootNum until the cycle
                    // resets.
                    if (shootCount > shootNum)
                        texture = shootTex;
                    else if (shootCount > 0)
                        texture = regularTex;

                    // Fires on every call after shootNum + 15. With shootNum at 100 that is calls
                    // 116 to 141, 26 bullets along a rotation that stays frozen during this phase.
                    if (shootCount > shootNum + 15)
                    {
                        soundBank.PlayCue("shoot");
                        bulletList.Add(new Bullet(bulletTex, Vector2.Subtract(center, new Vector2(10, 10)), rotation, 5, 1));
                        rotationList.Add(rotation);
                    }
                    // At shootNum + 41 the cycle ends. The next firing point is drawn from 75 to
                    // 199 and the pattern is chosen again, so the next cycle may use the
                    // three-shot pattern.
                    if (shootCount > shootNum + 40)
                    {
                        texture = regularTex;
                        shootNum = random.Next(75, 200);
                        shootCount = 0;

                        int t = rnd.Next(0, 2);
                        if (t == 0)
                            atk1 = false;
                        else
                            atk1 = true;
                    }

                    // Leg frames alternate about every ten calls, and only before firing starts.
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

                    // The same 250-unit hysteresis around Boss1's chase and caught distances keeps
                    // the state from flipping near a boundary.
                    float tankChaseDistanceTemp = TankChaseDistance;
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

                    // Linear pass for the nearest player, comparing each with the nearest so far.
                    // targetToPlayer ends as that player's distance and specPlayer as its index.
                    float targetToPlayer = Vector2.Distance(Position, p[0].Position);
                    int specPlayer = 0;
                    for (int i = 0; i < p.Count - 1; i++)
                    {
                        if (targetToPlayer > Vector2.Distance(Position, p[i + 1].Position))
                        {
                            targetToPlayer = Vector2.Distance(Position, p[i + 1].Position);
                            specPlayer = i + 1;
                        }
                    }

                    // The nearest player's distance against the shifted thresholds selects wander,
                    // chase or caught.
                    if (targetToPlayer > tankChaseDistanceTemp)
                    {
                        tankState = TankAiState.Wander;
                    }
                    else if (targetToPlayer > tankCaughtDistanceTemp)
                    {
                        tankState = TankAiState.Chasing;
                    }
                    else
                    {
                        tankState = TankAiState.Caught;
                    }

                    float movement;
                    if (tankState == TankAiState.Chasing)
                    {
                        // In this pattern the boss turns toward its target only before firing.
                        // Rotation holds through the burst, so all its bullets go the same way.
                        if (shootCount < shootNum)
                        {
                            tankOrientation = TurnToFace(Position, p[specPlayer].Position,
                                                     tankOrientation, TankTurnSpeed);
                            rotation = tankOrientation + 1.4f;
                            legs.Rotation = rotation;
                            movement = MaxTankSpeed;
                        }
                        else
                            movement = 0;
                    }
                    else if (tankState == TankAiState.Wander)
                    {
                        Wander(Position, ref tankWanderDirection, ref tankOrientation, TankTurnSpeed);
                        // Wandering uses a quarter of full speed and leaves rotation unchanged.
                        movement = 0.25f * MaxTankSpeed;
                    }
                    else
                    {
                        movement = 0;
                    }

                    // Unit vector of the heading; scaled by movement it gives this frame's step.
                    Vector2 normal = new Vector2((float)Math.Cos(tankOrientation), (float)Math.Sin(tankOrientation));

                    // No position change happens during the firing phase. Before it, a step is
                    // replaced by a move along +Y when a neighbour within 30 units of the next
                    // point is nearer the target player.
                    if (shootCount < shootNum)
                    {
                        bool doneCollision = false;
                        for (int i = 0; i < zombies.Count; i++)
                        {
                            if (selfNum != i)
                            {
                                if (zombies[i] != null && Vector2.Distance(Center + normal * movement, zombies[i].Center) < 30)
                                {
                                    if (Vector2.Distance(zombies[i].Position, p[specPlayer].Position) < targetToPlayer)
                                        doneCollision = true;

                                }
                            }
                        }

                        if (!doneCollision)
                            position += normal * movement;
                        else
                        {
                            position += new Vector2(0, movement);
                        }
                    }
                }
            }
            else
            {
                // Three-shot pattern, guarded by the same player check; the timing differs and
                // aiming continues during the burst.
                if (p.Count > 0)
                {
                    legs.Position = position;
                    legs.Update(gameTime);

                    // The shooting texture shows from past shootNum until the reset at shootNum +
                    // 31.
                    if (shootCount > shootNum)
                        texture = shootTex;
                    else if (shootCount > 0)
                        texture = regularTex;

                    // These equality checks fire each shot exactly once per cycle. With shootNum
                    // at 100, shots go out on calls 115, 118 and 121, three calls apart.
                    if (shootCount == shootNum + 15)
                    {
                        soundBank.PlayCue("shoot");
                        bulletList.Add(new Bullet(bulletTex, Vector2.Subtract(center, new Vector2(10, 10)), rotation, 5, 1));
                        rotationList.Add(rotation);
                    }

                    if (shootCount == shootNum + 18)
                    {
                        soundBank.PlayCue("shoot");
                        bulletList.Add(new Bullet(bulletTex, Vector2.Subtract(center, new Vector2(10, 10)), rotation, 5, 1));
                        rotationList.Add(rotation);
                    }

                    if (shootCount == shootNum + 21)
                    {
                        soundBank.PlayCue("shoot");
                        bulletList.Add(new Bullet(bulletTex, Vector2.Subtract(center, new Vector2(10, 10)), rotation, 5, 1));
                        rotationList.Add(rotation);
                    }

                    // This burst ends sooner, at shootNum + 31. It redraws shootNum from 75 to 199
                    // and chooses the pattern again.
                    if (shootCount > shootNum + 30)
                    {
                        texture = regularTex;
                        shootNum = random.Next(75, 200);
                        shootCount = 0;

                        int t = rnd.Next(0, 2);
                        if (t == 0)
                            atk1 = false;
                        else
                            atk1 = true;
                    }

                    // The leg animation only runs before firing starts, as in the other pattern.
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

                    // The thresholds are shifted by 250 toward the current state, the same
                    // hysteresis as the other pattern.
                    float tankChaseDistanceTemp = TankChaseDistance;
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

                    // Finds the nearest player with the same linear pass, leaving its distance and
                    // index for the steps below.
                    float targetToPlayer = Vector2.Distance(Position, p[0].Position);
                    int specPlayer = 0;
                    for (int i = 0; i < p.Count - 1; i++)
                    {
                        if (targetToPlayer > Vector2.Distance(Position, p[i + 1].Position))
                        {
                            targetToPlayer = Vector2.Distance(Position, p[i + 1].Position);
                            specPlayer = i + 1;
                        }
                    }

                    if (targetToPlayer > tankChaseDistanceTemp)
                    {
                        tankState = TankAiState.Wander;
                    }
                    else if (targetToPlayer > tankCaughtDistanceTemp)
                    {
                        tankState = TankAiState.Chasing;
                    }
                    else
                    {
                        tankState = TankAiState.Caught;
                    }

                    float movement;
                    // Here turning toward the nearest player is not gated by shootCount, so
                    // rotation keeps tracking the target between the three shots and each shot
                    // aims where the player is at that moment.
                    if (tankState == TankAiState.Chasing)
                    {
                        tankOrientation = TurnToFace(Position, p[specPlayer].Position,
                                                     tankOrientation, TankTurnSpeed);
                        rotation = tankOrientation + 1.4f;
                        legs.Rotation = rotation;
                        movement = MaxTankSpeed;
                    }
                    else if (tankState == TankAiState.Wander)
                    {
                        // Wandering drifts the heading at a quarter of full speed without changing
                        // rotation.
                        Wander(Position, ref tankWanderDirection, ref tankOrientation, TankTurnSpeed);
                        movement = 0.25f * MaxTankSpeed;
                    }
                    else
                    {
                        movement = 0;
                    }

                    // The heading as a unit vector, scaled by movement for the step below.
                    Vector2 normal = new Vector2((float)Math.Cos(tankOrientation), (float)Math.Sin(tankOrientation));

                    // A movement value is still computed during the burst, but position only
                    // changes before shootNum, so the boss turns without moving while it fires.
                    if (shootCount < shootNum)
                    {
                        bool doneCollision = false;
                        for (int i = 0; i < zombies.Count; i++)
                        {
                            if (selfNum != i)
                            {
                                // Looks ahead one step. A neighbour within 30 units of that point
                                // that is nearer the target player sends this boss along +Y
                                // instead.
                                if (zombies[i] != null && Vector2.Distance(Center + normal * movement, zombies[i].Center) < 30)
                                {
                                    if (Vector2.Distance(zombies[i].Position, p[specPlayer].Position) < targetToPlayer)
                                        doneCollision = true;

                                }
                            }
                        }

                        if (!doneCollision)
                            position += normal * movement;
                        else
                        {
                            position += new Vector2(0, movement);
                        }
                    }
                }
            }
        }
    }
}
