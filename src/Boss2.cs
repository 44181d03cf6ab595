/*
 * Drives a boss enemy that alternates between chasing the nearest player and standing still to
 * fire a stream of bullets. Each Update advances shootCount. While shootCount is below shootNum,
 * the boss animates its legs, picks an AI state from the nearest player's distance and moves. Once
 * past shootNum, it switches to its shooting texture, fires one bullet per call through a window,
 * then starts a new cycle of random length. Fired bullets live in bulletList and their angles in
 * rotationList, two parallel lists that must stay the same length.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Collections.Generic;

namespace Zombie_Hunters
{
    /// <summary>
    /// Reuses Boss1's fields and helpers (legs, count, random, tankState, TurnToFace, Wander,
    /// bulletList) and replaces only the per-frame behaviour in Update.
    /// </summary>
    class Boss2 : Boss1
    {
        AudioEngine audioEngine;
        WaveBank waveBank;
        SoundBank soundBank;
        Texture2D bulletTex, regularTex, shootTex;
        /// <summary>
        /// shootCount counts Update calls in the current cycle. shootNum is the call at which the
        /// firing phase begins: 100 at first, then redrawn after each burst.
        /// </summary>
        int shootCount = 0, shootNum = 100;

        public Boss2(Texture2D t, Texture2D a, Texture2D c, Vector2 loc, AudioEngine audio, WaveBank w, SoundBank s, Texture2D bTex, Texture2D tex2, int wa) : base(t, a, c, loc, audio, w, s, bTex, tex2, wa)
        {
            legs = new Sprite(a, loc);

            bulletTex = bTex;

            tex = t;
            shootTex = t;
            legsTex1 = a;
            legsTex2 = c;

            // Summing three values in [0, 1) gives a speed in [0, 3) that clusters around 1.5
            // rather than being spread evenly.
            MaxTankSpeed = (float)random.NextDouble() + (float)random.NextDouble() + (float)random.NextDouble();
            Health = 1;
            audioEngine = audio;
            waveBank = w;
            soundBank = s;

            Health = 100;
            regularTex = tex2;
        }

        public override void Update(GameTime gameTime, List<Player> p, List<Zombie> zombies, int selfNum)
        {

            shootCount++;

            // Bullets advance even when no players remain. Each bullet is given its own stored
            // angle before moving, so index i in rotationList must match index i in bulletList.
            for (int i = 0; i < bulletList.Count; i++)
            {
                bulletList[i].SetRotation(rotationList[i]);
                bulletList[i].Update(gameTime);
            }

            
            // With no players the boss neither animates, fires nor moves, but shootCount keeps
            // rising.
            if (p.Count > 0)
            {
                legs.Position = position;
                legs.Update(gameTime);

                // Once shootCount passes shootNum the shooting texture shows; before that the
                // regular texture is restored.
                if (shootCount > shootNum)
                    texture = shootTex;
                else if (shootCount > 0)
                    texture = regularTex;

                // With shootNum at 100, one bullet is added on each call from 116 through 141, all
                // along the current rotation, which the chase code below stops updating during
                // this phase. Call 141 both fires and resets, so each burst is 26 bullets.
                if (shootCount > shootNum + 15)
                {
                    soundBank.PlayCue("shoot");
                    bulletList.Add(new Bullet(bulletTex, Vector2.Subtract(center, new Vector2(10, 10)), rotation, 5, 1));
                    rotationList.Add(rotation);
                }
                if (shootCount > shootNum + 40)
                {
                    texture = regularTex;
                    // Random.Next excludes its upper bound, so the next cycle moves for 75 to 199
                    // calls before firing starts.
                    shootNum = random.Next(75, 200);
                    shootCount = 0;
                }

                // Leg frames swap only while moving. legsTex2 shows from count 11 to 20, then
                // count 21 restores legsTex1 and resets, so each frame shows for about ten calls.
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

                // Hysteresis: the thresholds shift by 250 in favour of the current state, so a
                // player must move 250 past a nominal boundary before the state changes, and the
                // state does not flip back and forth near a boundary.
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

                // Finds the nearest player by comparing each entry with the nearest so far. This
                // relies on the p.Count > 0 check above, since it reads p[0].
                float targetToPlayer = Vector2.Distance(Position, p[0].Position);
                int specPlayer = 0;
                for (int i = 0; i < p.Count - 1; i++)
                {
                    if (targetToPlayer > Vector2.Distance(Position, p[i+1].Position))
                    {
                        targetToPlayer = Vector2.Distance(Position, p[i+1].Position);
                        specPlayer = i + 1;
                    }
                }

                // Farther than the chase threshold means wander, between the two thresholds means
                // chase, and at or inside the caught threshold the boss holds still.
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
                // While chasing outside the firing phase, the boss turns by at most TankTurnSpeed
                // toward the nearest player and moves at full speed. During the firing phase its
                // speed is zero and rotation stays frozen, so the whole burst keeps one direction.
                if (tankState == TankAiState.Chasing)
                {
                    if (shootCount < shootNum)
                    {
                        tankOrientation = TurnToFace(Position, p[specPlayer].Position,
                                                 tankOrientation, TankTurnSpeed);
                        // The sprite's rotation is the heading plus a fixed 1.4 radian offset, and
                        // the legs are drawn at the same angle.
                        rotation = tankOrientation + 1.4f;
                        legs.Rotation = rotation;
                        movement = MaxTankSpeed;
                    }
                    else
                        movement = 0;
                }
                else if (tankState == TankAiState.Wander)
                {
                    // Wandering drifts the heading at a quarter of full speed but does not update
                    // rotation.
                    Wander(Position, ref tankWanderDirection, ref tankOrientation, TankTurnSpeed);
                    movement = 0.25f * MaxTankSpeed;
                }
                else
                {
                    movement = 0;
                }

                // Unit vector of the current heading; scaled by movement, it is this frame's step.
                Vector2 normal = new Vector2((float)Math.Cos(tankOrientation), (float)Math.Sin(tankOrientation));

                // Position changes only before the firing phase, so the boss stands still for its
                // whole burst whatever its AI state.
                if (shootCount < shootNum)
                {
                    bool doneCollision = false;
                    for (int i = 0; i < zombies.Count; i++)
                    {
                        if (selfNum != i)
                        {
                            // Looks ahead to where the centre would be after this step. selfNum
                            // skips the boss's own slot in the zombie list, and null slots are
                            // ignored.
                            if (zombies[i] != null && Vector2.Distance(Center + normal * movement, zombies[i].Center) < 30)
                            {
                                // A neighbour blocks the step only if it is within 30 units of
                                // that point and already closer to the target player than this
                                // boss, so the one behind gives way.
                                if (Vector2.Distance(zombies[i].Position, p[specPlayer].Position) < targetToPlayer)
                                    doneCollision = true;
                                
                            }
                        }
                    }

                    if (!doneCollision)
                        position += normal * movement;
                    else
                    {
                        // When blocked, the boss moves the same distance straight along +Y instead
                        // of along its heading.
                        position += new Vector2(0, movement);
                    }
                }
            }
        }
    }
}
