/*
 * Runs one frame of the game: for the first five seconds it plays an intro animation, and after
 * that it spawns waves of zombies, moves the players and the camera offset, updates bullets,
 * turrets, pickups and zombies, and handles death, respawn and game over. Objects are kept in
 * screen coordinates, with mapPosition as the camera's offset into the full map, so whenever the
 * camera moves, the shift gathered in grav and gravp is subtracted from other objects to keep them
 * fixed on the map. After each player's update, zombies and pickUps are pointed at that player's
 * lists, so the game and the players work on the same collections. The prevPlayers roster rebuilt
 * at each wave's end, with deadNum holding indices into it, lets dead players rejoin at the next
 * wave and feeds the high-score tables saved through EasyStorage once everyone is dead.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using EasyStorage;
using System.IO;

namespace Zombie_Hunters
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Called once per update by the XNA game loop. time2 counts intro seconds; once it passes
        /// 5, every later call takes the gameplay branch, and base.Update runs at the end on both
        /// paths.
        /// </summary>
        protected override void Update(GameTime gameTime) //Update
        {
            // time2 only grows in the else branch, so once it is past 5 it stays there and the
            // intro never plays again.
            if (time2 > 5f)
            {
                // These four delegate holders start null on every update, so each ?? below builds
                // its delegate the first time that save or load call is reached in the update.
                FileAction action = null;
                FileAction action2 = null;
                FileAction action3 = null;
                FileAction action4 = null;
                // Checked on every update, so once the game is no longer in trial mode the trial
                // lock clears at once; trial is only set again below while Guide still reports
                // trial mode.
                if (!Guide.IsTrialMode)
                    trial = false;
                // Updated ahead of the gate below, so sound cues keep advancing while the game is
                // paused, in a story or end state, or locked by trial.
                audioEngine.Update();

                // Gameplay and title input only run outside the tech, story, end and trial states;
                // those states are handled by the ControllersPause call near the end.
                if (!techisUsed && !story && !end && !trial)
                {
                    // With the title screen up and the game not paused, the frame goes to
                    // ControllersTitle in the else at the bottom of this block.
                    if (!titleScreen && !gamePaused)
                    {
                        // Survival never lets the spawn pool run dry: whenever fewer than four
                        // remain, it is refilled to 50 and spawnNum drops by 3, so spawns come
                        // sooner each time, for example from every 21st update to every 18th.
                        if (survivalMode)
                        {
                            if (numSpawned < 4)
                            {
                                numSpawned = 50;
                                spawnNum -= 3;
                            }
                        }
                        // A non-empty players list means a match is in progress; when the last
                        // player is removed, the else branch further down shows the score once and
                        // resets the match.
                        if (players.Count > 0)
                        {
                            if (waveGoing)
                            {
                                // newZombie counts updates since the last batch; a batch fires
                                // when it passes spawnNum, so with spawnNum at 20 one batch comes
                                // every 21st update.
                                newZombie++;
                                //Add zombies to the game for the current wave
                                if (numSpawned > 0)
                                {
                                    // The cap is checked before a batch of four is added, so the
                                    // list can grow to 93 before spawning stops.
                                    if (newZombie > spawnNum && zombies.Count < 90)
                                    {
                                        // Every wave except 5, 10 and 15 spawns a batch of four
                                        // ordinary zombies; those three waves each spawn one boss
                                        // instead.
                                        if (waveNum != 5 && waveNum != 10 && waveNum != 15)
                                        {
                                            newZombie = 0;
                                            // rnd is 0, 1 or 2. A 1 gives a FastZombie only after
                                            // wave 7, a 2 gives a SlowZombie only after wave 3,
                                            // and every other case gives a plain Zombie, so waves
                                            // 1 to 3 spawn only plain ones and waves 4 to 7 never
                                            // spawn fast ones.
                                            int rnd = rndGen.Next(0, 3);
                                            // Spawn points are map points 200 units in from a map
                                            // corner, turned into screen positions by subtracting
                                            // mapPosition; this first one sits at the corner with
                                            // the largest X and Y.
                                            if (rnd == 1 && waveNum > 7)
                                                zombies.Add(new FastZombie(allTextures[39],
                                                    allTextures[1], allTextures[2], new Vector2(mapFullWidth - mapPosition.X - 200,
                                                    mapFullHeight - mapPosition.Y - 200), waveNum));
                                            else if (rnd == 2 && waveNum > 3)
                                                zombies.Add(new SlowZombie(allTextures[40],
                                                    allTextures[41], allTextures[42], new Vector2(mapFullWidth - mapPosition.X - 200,
                                                    mapFullHeight - mapPosition.Y - 200), waveNum));
                                            else
                                                zombies.Add(new Zombie(allTextures[14],
                                                    allTextures[1], allTextures[2], new Vector2(mapFullWidth - mapPosition.X - 200,
                                                    mapFullHeight - mapPosition.Y - 200), waveNum));
                                            // A fresh roll for the second zombie, placed at the
                                            // corner with the largest X and the smallest Y.
                                            rnd = rndGen.Next(0, 3);
                                            if (rnd == 1 && waveNum > 7)
                                                zombies.Add(new FastZombie(allTextures[39],
                                                    allTextures[1], allTextures[2], new Vector2(mapFullWidth - mapPosition.X - 200,
                                                    200 - mapPosition.Y), waveNum));
                                            else if (rnd == 2 && waveNum > 3)
                                                zombies.Add(new SlowZombie(allTextures[40],
                                                    allTextures[41], allTextures[42], new Vector2(mapFullWidth - mapPosition.X - 200,
                                                    200 - mapPosition.Y), waveNum));
                                            else
                                                zombies.Add(new Zombie(allTextures[14],
                                                    allTextures[1], allTextures[2], new Vector2(mapFullWidth - mapPosition.X - 200,
                                                    200 - mapPosition.Y), waveNum));
                                            // Third zombie, at the corner with the smallest X and
                                            // Y, again with its own type roll.
                                            rnd = rndGen.Next(0, 3);
                                            if (rnd == 1 && waveNum > 7)
                                                zombies.Add(new FastZombie(allTextures[39],
                                                    allTextures[1], allTextures[2], new Vector2(200 - mapPosition.X,
                                                    200 - mapPosition.Y), waveNum));
                                            else if (rnd == 2 && waveNum > 3)
                                                zombies.Add(new SlowZombie(allTextures[40],
                                                    allTextures[41], allTextures[42], new Vector2(200 - mapPosition.X,
                                                    200 - mapPosition.Y), waveNum));
                                            else
                                                zombies.Add(new Zombie(allTextures[14],
                                                    allTextures[1], allTextures[2], new Vector2(200 - mapPosition.X,
                                                    200 - mapPosition.Y), waveNum));
                                            // Fourth zombie, at the corner with the smallest X and
                                            // the largest Y, so each batch has one zombie at each
                                            // of the four corners.
                                            rnd = rndGen.Next(0, 3);
                                            if (rnd == 1 && waveNum > 7)
                                                zombies.Add(new FastZombie(allTextures[39],
                                                    allTextures[1], allTextures[2], new Vector2(200 - mapPosition.X,
                                                    mapFullHeight - mapPosition.Y - 200), waveNum));
                                            else if (rnd == 2 && waveNum > 3)
                                                zombies.Add(new SlowZombie(allTextures[40],
                                                    allTextures[41], allTextures[42], new Vector2(200 - mapPosition.X,
                                                    mapFullHeight - mapPosition.Y - 200), waveNum));
                                            else
                                                zombies.Add(new Zombie(allTextures[14],
                                                    allTextures[1], allTextures[2], new Vector2(200 - mapPosition.X,
                                                    mapFullHeight - mapPosition.Y - 200), waveNum));
                                            // The pool drops by four per batch and can go below
                                            // zero, which the numSpawned > 0 test above then
                                            // stops. For example, 30 left gives eight batches (32
                                            // zombies) and ends at -2.
                                            numSpawned -= 4;
                                        }
                                        else if (waveNum == 5)
                                        {
                                            // Boss waves clear the pool straight away, so exactly
                                            // one boss is added. The wave-end branch below then
                                            // waits until zombies is empty again. Waves 10 and 15
                                            // below follow the same pattern with Boss2 and Boss3.
                                            numSpawned = 0;
                                            zombies.Add(new Boss1(allTextures[61],
                                                allTextures[1], allTextures[2], new Vector2(mapFullWidth - mapPosition.X - 200,
                                                mapFullHeight - mapPosition.Y - 200), audioEngine, waveBank, soundBank, allTextures[7], allTextures[14], waveNum));
                                        }
                                        else if (waveNum == 10)
                                        {
                                            numSpawned = 0;
                                            zombies.Add(new Boss2(allTextures[64],
                                                allTextures[1], allTextures[2], new Vector2(mapFullWidth - mapPosition.X - 200,
                                                mapFullHeight - mapPosition.Y - 200), audioEngine, waveBank, soundBank, allTextures[7], allTextures[40], waveNum));
                                        }
                                        else if (waveNum == 15)
                                        {
                                            numSpawned = 0;
                                            zombies.Add(new Boss3(allTextures[62],
                                                allTextures[1], allTextures[2], new Vector2(mapFullWidth - mapPosition.X - 200,
                                                mapFullHeight - mapPosition.Y - 200), audioEngine, waveBank, soundBank, allTextures[63], allTextures[39], waveNum));
                                        }
                                    }
                                }
                                else if (zombies.Count == 0)
                                {
                                    //Wave change stuff
                                    for (int i = 0; i < players.Count; i++)
                                    {
                                        // Wave-end bonus for each living player: stat 9 gains 100
                                        // per wave number and stat 8 gains 50 per wave number. For
                                        // example, finishing wave 3 adds 300 and 150. Finishing
                                        // wave 5 adds another 500 to stat 8, for 750 in all.
                                        players[i].getStats[9] += waveNum * 100;
                                        players[i].getStats[8] += waveNum * 50;
                                        if (waveNum == 5)
                                        {
                                            players[i].getStats[8] += 500;
                                        }
                                    }
                                    // Each dead player comes back from prevPlayers with stat 0
                                    // refilled from stat 1. RemoveAt(i) followed by i-- keeps i at
                                    // 0, so deadNum is drained from the front until it is empty.
                                    for (int i = 0; i < deadNum.Count; i++)
                                    {
                                        prevPlayers[deadNum[i]].getStats[0] = prevPlayers[deadNum[i]].getStats[1];
                                        players.Add(prevPlayers[deadNum[i]]);
                                        deadNum.RemoveAt(i);
                                        i--;
                                    }
                                    // tempPlayers is a snapshot taken before sorting, because the
                                    // passes below overwrite players slots in place and would
                                    // otherwise read entries they had already replaced.
                                    List<Player> tempPlayers = new List<Player>();
                                    for (int i = 0; i < players.Count; i++)
                                    {
                                        tempPlayers.Add(players[i]);
                                    }
                                    // These four passes sort players by gamepad: One first, then
                                    // Two, Three and Four, each taking the lowest slot still free.
                                    for (int i = 0; i < players.Count; i++)
                                    {
                                        if (tempPlayers[i].padNum == PlayerIndex.One)
                                        {
                                            players[0] = tempPlayers[i];
                                        }
                                    }
                                    for (int i = 0; i < players.Count; i++)
                                    {
                                        if (tempPlayers[i].padNum == PlayerIndex.Two)
                                        {
                                            // If One did not take slot 0, Two moves into slot 0
                                            // itself; otherwise it takes slot 1.
                                            if (players[0].padNum == PlayerIndex.One)
                                                players[1] = tempPlayers[i];
                                            else
                                                players[0] = tempPlayers[i];
                                        }
                                    }
                                    for (int i = 0; i < players.Count; i++)
                                    {
                                        if (tempPlayers[i].padNum == PlayerIndex.Three)
                                        {
                                            // Three takes slot 2 only when One and Two fill slots
                                            // 0 and 1, slot 1 when slot 0 holds One or Two, and
                                            // otherwise slot 0.
                                            if (players.Count > 2 && players[0].padNum == PlayerIndex.One && players[1].padNum == PlayerIndex.Two)
                                                players[2] = tempPlayers[i];
                                            else if (players[0].padNum == PlayerIndex.One || players[0].padNum == PlayerIndex.Two)
                                                players[1] = tempPlayers[i];
                                            else
                                                players[0] = tempPlayers[i];
                                        }
                                    }
                                    // Example with pads Four and Two alive, stored as [Four, Two]:
                                    // the One pass changes nothing, the Two pass writes Two into
                                    // slot 0, and this pass finds Two in slot 0 and writes Four
                                    // into slot 1, giving [Two, Four].
                                    for (int i = 0; i < players.Count; i++)
                                    {
                                        if (tempPlayers[i].padNum == PlayerIndex.Four)
                                        {
                                            if (players.Count > 3 && players[2].padNum == PlayerIndex.Three)
                                                players[3] = tempPlayers[i];
                                            else if (players.Count > 2 && players[1].padNum == PlayerIndex.Two ||
                                                players.Count > 2 && players[1].padNum == PlayerIndex.Three)
                                                players[2] = tempPlayers[i];
                                            else if (players[0].padNum == PlayerIndex.One || players[0].padNum == PlayerIndex.Two
                                                || players[0].padNum == PlayerIndex.Three)
                                                players[1] = tempPlayers[i];
                                            else
                                                players[0] = tempPlayers[i];
                                        }
                                    }
                                    // The wave ends here, and waveGoing stays false until a player
                                    // starts the next wave in the per-player loop below.
                                    waveGoing = false;
                                    waveNum++;
                                    // The next pool takes the current startPerRound and is
                                    // multiplied by 1.5 when the wave actually starts.
                                    // startPerRound grows by 25% and is truncated, so 20 becomes
                                    // 25, then 31, then 38.
                                    numSpawned = startPerRound;
                                    startPerRound = (int)(startPerRound * 1.25);

                                    // prevPlayers is rebuilt as the roster for the coming wave.
                                    // deadNum indices refer to positions in this list, which is
                                    // why deadNum is cleared along with it.
                                    prevPlayers.Clear();
                                    for (int i = 0; i < players.Count; i++)
                                    {
                                        players[i].RoundTech = false;
                                        // -0.0f compares equal to 0, so any non-zero specTimer is
                                        // reset to 4, and a timer already at 0 is left alone.
                                        if (players[i].specTimer != -0.0f)
                                            players[i].specTimer = 4;
                                        prevPlayers.Add(players[i]);
                                    }
                                    deadNum.Clear();

                                    // Wave 16 only comes after the wave-15 boss is beaten. Setting
                                    // end blocks gameplay through the gate at the top, and the end
                                    // song replaces the current music.
                                    if (waveNum == 16)
                                    {
                                        end = true;
                                        music = Content.Load<Song>("ZombieStory");
                                        MediaPlayer.Stop();
                                        MediaPlayer.Play(music);
                                    }
                                    // In trial mode, reaching wave 6 sets trial, which gates
                                    // gameplay off from the next update; the check at the top
                                    // clears it once trial mode is gone.
                                    if (Guide.IsTrialMode)
                                    {
                                        if (waveNum > 5)
                                        {
                                            trial = true;
                                        }
                                    }
                                }
                            }
                            //Update all players' class
                            Vector2 grav = new Vector2(0, 0);
                            // grav gathers the camera's shift over all players this update. gravp
                            // keeps each player's own share and is used later to hold pickups and
                            // zombies in place on the map.
                            Vector2[] gravp = new Vector2[players.Count];
                            for (int i = 0; i < players.Count; i++)
                            {
                                gravp[i] = new Vector2(0, 0);
                                // The snapshot is taken again for each player i, so a bounds
                                // correction below puts a player back where it was just before
                                // player i moved, not where it was at the start of the update.
                                Vector2[] playerPosBefore = new Vector2[players.Count];
                                for (int f = 0; f < players.Count; f++)
                                {
                                    playerPosBefore[f] = players[f].Position;
                                }
                                //Update the map position
                                Vector2 mapPositionBefore = mapPosition;
                                // The player updates against the shared zombie and pickup lists
                                // and knows whether a wave is running; its Velocity is then used
                                // for the camera step.
                                players[i].Update(gameTime, zombies, pickUps, waveGoing);
                                // The camera follows the average movement, scaled by 2.5. For
                                // example, with two players, a velocity of (4, 0) moves
                                // mapPosition by (5, 0).
                                mapPosition += players[i].Velocity / players.Count * 2.5f;
                                // grav uses a different factor for each player count: 1.25 for one
                                // or two players, 0.85 for three and 0.65 for four. With more
                                // players the shift stays smaller, because each player's velocity
                                // adds to it.
                                if (players.Count == 1 || players.Count == 2)
                                    grav += players[i].Velocity * 1.25f;
                                else if (players.Count == 3)
                                    grav += players[i].Velocity * .85f;
                                else if (players.Count == 4)
                                    grav += players[i].Velocity * .65f;
                                // gravp[i] matches this player's share of the camera step exactly,
                                // so pickups and zombies can later be moved back by the same
                                // amount the map moved.
                                gravp[i] += players[i].Velocity / players.Count * 2.5f;
                                // At the left map edge, the camera step on that axis is undone and
                                // its share of grav and gravp zeroed. The player is moved on
                                // screen by its velocity instead, so it keeps walking while the
                                // view stops. The other three edges follow the same pattern.
                                if (mapPosition.X <= 0)
                                {
                                    mapPosition = new Vector2(mapPositionBefore.X, mapPosition.Y);
                                    grav = new Vector2(0, grav.Y);
                                    gravp[i] = new Vector2(0, gravp[i].Y);
                                    players[i].Position += new Vector2(players[i].Velocity.X, 0);
                                }
                                if (mapPosition.Y <= 0)
                                {
                                    mapPosition = new Vector2(mapPosition.X, mapPositionBefore.Y);
                                    grav = new Vector2(grav.X, 0);
                                    gravp[i] = new Vector2(gravp[i].X, 0);
                                    players[i].Position += new Vector2(0, players[i].Velocity.Y);
                                }
                                // The right and bottom tests add the visible size mapWidth or
                                // mapHeight to the camera position and compare the total with the
                                // full map size.
                                if (mapPosition.X + mapWidth >= mapFullWidth)
                                {
                                    mapPosition = new Vector2(mapPositionBefore.X, mapPosition.Y);
                                    players[i].Position += new Vector2(players[i].Velocity.X, 0);
                                    grav = new Vector2(0, grav.Y);
                                    gravp[i] = new Vector2(0, gravp[i].Y);
                                }
                                if (mapPosition.Y + mapHeight >= mapFullHeight)
                                {
                                    mapPosition = new Vector2(mapPosition.X, mapPositionBefore.Y);
                                    grav = new Vector2(grav.X, 0);
                                    gravp[i] = new Vector2(gravp[i].X, 0);
                                    players[i].Position += new Vector2(0, players[i].Velocity.Y);
                                }
                                // Each player is kept inside a screen box with margins of 45 on
                                // the left and 35 at the top, and is held back 92 from the right
                                // edge and 97 from the bottom. A player that crosses a side goes
                                // back to its snapshot position moved one unit inward, and its
                                // velocity, grav and the camera step on that axis are cancelled.
                                for (int c = 0; c < players.Count; c++)
                                {
                                    if (players[c].Position.X < 45 || players[c].Position.X + 92 > mapWidth ||
                                        players[c].Position.Y < 35 || players[c].Position.Y + 97 > mapHeight)
                                    {
                                        if (players[c].Position.Y < 35)
                                        {
                                            players[c].Position = new Vector2(players[c].Position.X,
                                                playerPosBefore[c].Y + 1);
                                            grav = new Vector2(grav.X, 0);
                                            players[c].Velocity = new Vector2(players[c].Velocity.X, 0);
                                            gravp[i] = new Vector2(gravp[i].X, 0);
                                            mapPosition = new Vector2(mapPosition.X, mapPositionBefore.Y);
                                        }
                                        if (players[c].Position.Y + 97 > mapHeight)
                                        {
                                            players[c].Position = new Vector2(players[c].Position.X,
                                                playerPosBefore[c].Y - 1);
                                            grav = new Vector2(grav.X, 0);
                                            players[c].Velocity = new Vector2(players[c].Velocity.X, 0);
                                            gravp[i] = new Vector2(gravp[i].X, 0);
                                            mapPosition = new Vector2(mapPosition.X, mapPositionBefore.Y);
                                        }
                                        if (players[c].Position.X + 92 > mapWidth)
                                        {
                                            players[c].Position = new Vector2(playerPosBefore[c].X - 1,
                                                players[c].Position.Y);
                                            grav = new Vector2(0, grav.Y);
                                            players[c].Velocity = new Vector2(0, players[c].Velocity.Y);
                                            gravp[i] = new Vector2(0, gravp[i].Y);
                                            mapPosition = new Vector2(mapPositionBefore.X, mapPosition.Y);
                                        }
                                        if (players[c].Position.X < 45)
                                        {
                                            players[c].Position = new Vector2(playerPosBefore[c].X + 1,
                                                players[c].Position.Y);
                                            grav = new Vector2(0, grav.Y);
                                            players[c].Velocity = new Vector2(0, players[c].Velocity.Y);
                                            gravp[i] = new Vector2(0, gravp[i].Y);
                                            mapPosition = new Vector2(mapPositionBefore.X, mapPosition.Y);
                                        }
                                    }
                                }
                                // Other players move by -grav so they stay put on the map while
                                // the camera moves, and player i moves by its own velocity.
                                for (int c = 0; c < players.Count; c++)
                                {
                                    if (c != i)
                                        players[c].Position += -grav;
                                    else
                                        players[c].Position += players[c].Velocity;
                                }
                                // The next wave can be started by any player, but only when nobody
                                // is in the upgrade menu or has its panel moving.
                                if (!waveGoing)
                                {
                                    // Between waves, waveOver is called on each player every
                                    // update; a wave can only start if no player has the upgrade
                                    // menu open and every player's Rect is 100 high.
                                    players[i].waveOver();
                                    bool iCanStart = true;
                                    for (int f = 0; f < players.Count; f++)
                                    {
                                        if (players[f].isUpgradeMenu || players[f].Rect.Height != 100)
                                            iCanStart = false;
                                    }
                                    if (iCanStart)
                                    {
                                        // startWave reports whether this player started the wave.
                                        // When it does, the pool is multiplied by 1.5 and
                                        // truncated, so 25 becomes 37.
                                        waveGoing = players[i].startWave();
                                        if (waveGoing)
                                        {
                                            numSpawned = (int)(numSpawned * 1.5f);
                                        }
                                    }
                                }
                                // Player i's bullets, grouped per gun: blist holds the bullets and
                                // rlist, kept at the same length, holds a value for each one.
                                for (int g = 0; g < players[i].gList.Count; g++)
                                {
                                    for (int h = 0; h < players[i].gList[g].blist.Count; h++)
                                    {
                                        // With a single player, grav is applied twice to the
                                        // bullet velocity; with more players, it is applied once.
                                        if (players.Count == 1)
                                            players[i].gList[g].blist[h].Velocity += players[i].gList[g].blist[h].Velocity - grav * 2;
                                        else
                                            players[i].gList[g].blist[h].Velocity += players[i].gList[g].blist[h].Velocity - grav;
                                        players[i].gList[g].blist[h].Update(gameTime);
                                        // A bullet whose texture is 145 high uses a different
                                        // removal box from all other bullets.
                                        if (players[i].gList[g].blist[h].Texture.Height != 145)
                                        {
                                            // The map spans from -mapPosition to the full size
                                            // minus mapPosition in screen terms. These bullets are
                                            // dropped as soon as they come within about 45 to 77
                                            // units of a map edge.
                                            if (players[i].gList[g].blist[h].Position.X - 45 < -mapPosition.X ||
                                                players[i].gList[g].blist[h].Position.Y - 25 < -mapPosition.Y ||
                                                players[i].gList[g].blist[h].Position.X + 65 > mapFullWidth - mapPosition.X ||
                                                players[i].gList[g].blist[h].Position.Y + 77 > mapFullHeight - mapPosition.Y)
                                            {
                                                // The entry in rlist is removed along with the
                                                // bullet, so the two lists stay the same length. The
                                                // break ends this gun's pass, so at most one bullet
                                                // per gun is removed each pass, and the bullets
                                                // after it skip their update this time.
                                                players[i].gList[g].blist.Remove(players[i].gList[g].blist[h]);
                                                players[i].gList[g].rlist.Remove(players[i].gList[g].rlist[h]);
                                                h--;
                                                break;
                                            }
                                        }
                                        else
                                        {
                                            // Here the margins are on the far side of the edge, so
                                            // these bullets are only removed once they have gone
                                            // some way past the map edge, between 43 and 95 units
                                            // out.
                                            if (players[i].gList[g].blist[h].Position.X + 75 < -mapPosition.X ||
                                                players[i].gList[g].blist[h].Position.Y + 95 < -mapPosition.Y ||
                                                players[i].gList[g].blist[h].Position.X - 55 > mapFullWidth - mapPosition.X ||
                                                players[i].gList[g].blist[h].Position.Y - 43 > mapFullHeight - mapPosition.Y)
                                            {
                                                players[i].gList[g].blist.Remove(players[i].gList[g].blist[h]);
                                                players[i].gList[g].rlist.Remove(players[i].gList[g].rlist[h]);
                                                h--;
                                                break;
                                            }
                                        }
                                    }
                                }


                                // This block sits inside the per-player loop, so with N players
                                // the boss's bullets are moved, updated and tested N times per
                                // update.
                                if (waveNum == 5 && zombies.Count > 0 ||
                                    waveNum == 10 && zombies.Count > 0 ||
                                    waveNum == 15 && zombies.Count > 0)
                                {
                                    // On boss waves the spawner adds only the boss, so zombies[0]
                                    // is treated as the boss and its bullet lists are read from
                                    // it.
                                    Zombie t = zombies[0];
                                    //Update all of the bullets
                                    for (int z = 0; z < t.blist.Count; z++)
                                    {
                                        t.blist[z].Velocity += t.blist[z].Velocity - grav;
                                        t.blist[z].Velocity /= players.Count;
                                        t.blist[z].Update(gameTime);
                                        // Boss bullets use the same map-edge box as ordinary
                                        // player bullets, except that the top margin is 30.
                                        if (t.blist[z].Position.X - 45 < -mapPosition.X ||
                                            t.blist[z].Position.Y - 30 < -mapPosition.Y ||
                                            t.blist[z].Position.X + 65 > mapFullWidth - mapPosition.X ||
                                            t.blist[z].Position.Y + 77 > mapFullHeight - mapPosition.Y)
                                        {
                                            // The break stops this pass after one removal, so
                                            // other bullets outside the box wait for a later pass.
                                            t.blist.Remove(t.blist[z]);
                                            t.rlist.Remove(t.rlist[z]);
                                            z--;
                                            break;
                                        }
                                    }
                                    //Test each bullet to see if a player was hit
                                    for (int g = 0; g < t.blist.Count; g++)
                                    {
                                        for (int k = 0; k < players.Count; k++)
                                        {
                                            // A boss bullet hits when its centre is within 20 of a
                                            // player's centre. The player loses 1 from stat 0, the
                                            // bullet and its rlist entry are removed, and the
                                            // "hit" cue plays. g-- then rechecks the bullet that
                                            // shifted into slot g, and the break keeps one bullet
                                            // from hitting two players.
                                            if (players[k] != null && t.blist[g] != null && Vector2.Distance(t.blist[g].Center, players[k].Center) < 20)
                                            {
                                                players[k].getStats[0]--;
                                                t.blist.RemoveAt(g);
                                                t.rlist.RemoveAt(g);
                                                soundBank.PlayCue("hit");
                                                g--;
                                                break;
                                            }
                                        }
                                    }
                                }
                                for (int j = 0; j < players.Count; j++)
                                {
                                    // Like the boss block, this sits inside the per-player loop,
                                    // so with N players every turret, and every turret bullet, is
                                    // moved and updated N times per update.
                                    for (int g = 0; g < players[j].turretList.Count; g++)
                                    {
                                        // A turret moves by its own velocity less the camera
                                        // shift, and with a single player the shift is applied
                                        // twice.
                                        if (players.Count == 1)
                                            players[j].turretList[g].Position += players[j].turretList[g].
                                                Velocity - grav * 2;
                                        else
                                            players[j].turretList[g].Position += players[j].turretList[g].
                                                Velocity - grav;
                                        players[j].turretList[g].Update(gameTime);
                                        for (int f = 0; f < players[j].turretList[g].getBullets.Count; f++)
                                        {
                                            // Turret bullets add grav-adjusted velocity and then
                                            // divide their velocity by the player count, so the
                                            // same bullet moves differently with one player than
                                            // with four.
                                            players[j].turretList[g].getBullets[f].Velocity +=
                                                players[j].turretList[g].getBullets[f].Velocity - grav;
                                            players[j].turretList[g].getBullets[f].Velocity /= players.Count;
                                            players[j].turretList[g].getBullets[f].Update(gameTime);
                                            // Turret bullets are dropped within 45 of the left or
                                            // top map edge, or within 77 of the right or bottom
                                            // edge, and rotations are removed alongside so the two
                                            // lists stay the same length.
                                            if (players[j].turretList[g].getBullets[f].Position.X - 45 < -mapPosition.X ||
                                                players[j].turretList[g].getBullets[f].Position.Y - 45 < -mapPosition.Y ||
                                                players[j].turretList[g].getBullets[f].Position.X + 77 > mapFullWidth - mapPosition.X ||
                                                players[j].turretList[g].getBullets[f].Position.Y + 77 > mapFullHeight - mapPosition.Y)
                                            {
                                                players[j].turretList[g].getBullets.Remove(
                                                    players[j].turretList[g].getBullets[f]);
                                                players[j].turretList[g].getRotations.Remove(
                                                    players[j].turretList[g].getRotations[f]);
                                                f--;
                                                break;
                                            }
                                        }
                                    }
                                }
                                // These are reference assignments, so from here on the game's
                                // zombies and pickUps are the same list objects as player i's
                                // zList and getMoneys, and changes made through either name reach
                                // both.
                                zombies = players[i].zList;
                                pickUps = players[i].getMoneys;
                                // A player whose stats[0] drops below 1 is dead. The index added
                                // to deadNum is that player's own slot in prevPlayers.
                                if (players[i].getStats[0] < 1)
                                {
                                    // IndexOf finds the player's slot in prevPlayers, the
                                    // wave-start roster, so the player can be revived from that
                                    // slot at wave end or listed on the score screen.
                                    deadNum.Add(prevPlayers.IndexOf(players[i]));
                                    // A dead player's bullets are cleared and every one of its
                                    // turrets has CurrentHealth set to 0.
                                    for (int g = 0; g < players[i].gList.Count; g++)
                                    {
                                        players[i].gList[g].blist.Clear();
                                    }
                                    for (int g = 0; g < players[i].turretList.Count; g++)
                                    {
                                        players[i].turretList[g].
                                            CurrentHealth = 0;
                                    }
                                    // Stepping i back keeps the loop on the next player after the
                                    // removal. Clamping to 0 keeps players[i] valid for the
                                    // last-survivor block below; removedFirst undoes it after.
                                    players.Remove(players[i]);
                                    i--;
                                    bool removedFirst = i < 0;
                                    if (i < 0)
                                        i = 0;
                                    //THIS ALL ONLY HAPPENS IF THERE IS ONE PERSON LEFT

                                    if (players.Count == 1)
                                    {
                                        // When two players drop to one, i is 0 whichever one died.
                                        // The survivor is moved to (500, 400) and everything else
                                        // is shifted by the same offset, with mapPosition moved
                                        // the other way. For example, a survivor at (700, 300)
                                        // gives an offset of (-200, 100): mapPosition gains 200 in
                                        // X and loses 100 in Y, while zombies, pickups, bullets
                                        // and turrets move 200 left and 100 down on screen.
                                        Vector2 recenterOffset = new Vector2(500, 400) - players[i].Position;
                                        mapPosition -= recenterOffset;
                                        foreach (Zombie z in zombies)
                                        {
                                            z.Position = z.Position + recenterOffset;
                                        }
                                        foreach (Money m in pickUps)
                                        {
                                            m.Position = m.Position + recenterOffset;
                                        }
                                        // After the survivor's bullets and every turret and turret
                                        // bullet are shifted, each is updated once more.
                                        for (int g = 0; g < players[i].gList.Count; g++)
                                        {
                                            for (int h = 0; h < players[i].gList[g].blist.Count; h++)
                                            {
                                                players[i].gList[g].blist[h].Position =
                                                    players[i].gList[g].blist[h].Position + recenterOffset;
                                                players[i].gList[g].blist[h].Update(gameTime);
                                            }
                                        }
                                        for (int j = 0; j < players.Count; j++)
                                        {
                                            for (int g = 0; g < players[j].turretList.Count; g++)
                                            {
                                                players[j].turretList[g].Position =
                                                    players[j].turretList[g].Position + recenterOffset;
                                                players[j].turretList[g].Update(gameTime);
                                                for (int f = 0; f < players[j].turretList[g].getBullets.Count; f++)
                                                {
                                                    players[j].turretList[g].getBullets[f].Position =
                                                        players[j].turretList[g].getBullets[f].Position + recenterOffset;
                                                    players[j].turretList[g].getBullets[f].Update(gameTime);
                                                }
                                            }
                                        }
                                        // The recentring can push mapPosition past an edge. The
                                        // four blocks below pull it back to that edge and move the
                                        // survivor off centre by the overshoot.
                                        players[i].Position = new Vector2(500, 400);
                                        // Left edge: with mapPosition.X at -120, the survivor's X
                                        // becomes 380, every other object moves 120 left, and
                                        // mapPosition.X is set to 0.
                                        if (mapPosition.X <= 0)
                                        {
                                            players[i].Position = new Vector2(500 - (0 - mapPosition.X),
                                                players[i].Position.Y);
                                            foreach (Zombie z in zombies)
                                            {
                                                z.X = z.X - (0 - mapPosition.X);
                                            }
                                            foreach (Money m in pickUps)
                                            {
                                                m.X = m.Position.X - (0 - mapPosition.X);
                                            }
                                            for (int g = 0; g < players[i].gList.Count; g++)
                                            {
                                                for (int h = 0; h < players[i].gList[g].blist.Count; h++)
                                                {
                                                    players[i].gList[g].blist[h].X =
                                                        players[i].gList[g].blist[h].X - (0 - mapPosition.X);
                                                    players[i].gList[g].blist[h].Update(gameTime);
                                                }
                                            }
                                            for (int j = 0; j < players.Count; j++)
                                            {
                                                for (int g = 0; g < players[j].turretList.Count; g++)
                                                {
                                                    players[j].turretList[g].X =
                                                        players[j].turretList[g].X - (0 - mapPosition.X);
                                                    players[j].turretList[g].Update(gameTime);
                                                    for (int f = 0; f < players[j].turretList[g].getBullets.Count; f++)
                                                    {
                                                        players[j].turretList[g].getBullets[f].X =
                                                            players[j].turretList[g].getBullets[f].X - (0 - mapPosition.X);
                                                        players[j].turretList[g].getBullets[f].Update(gameTime);
                                                    }
                                                }
                                            }
                                            mapPosition = new Vector2(0, mapPosition.Y);
                                        }
                                        // Top edge: with mapPosition.Y at -50, the survivor's Y
                                        // becomes 350, every other object moves 50 up, and
                                        // mapPosition.Y is set to 0.
                                        if (mapPosition.Y <= 0)
                                        {
                                            players[i].Position = new Vector2(players[i].Position.X,
                                                400 - (0 - mapPosition.Y));
                                            foreach (Zombie z in zombies)
                                            {
                                                z.Y = z.Position.Y - (0 - mapPosition.Y);
                                            }
                                            foreach (Money m in pickUps)
                                            {
                                                m.Y = m.Position.Y - (0 - mapPosition.Y);
                                            }
                                            for (int g = 0; g < players[i].gList.Count; g++)
                                            {
                                                for (int h = 0; h < players[i].gList[g].blist.Count; h++)
                                                {
                                                    players[i].gList[g].blist[h].Y =
                                                        players[i].gList[g].blist[h].Y - (0 - mapPosition.Y);
                                                    players[i].gList[g].blist[h].Update(gameTime);
                                                }
                                            }
                                            for (int j = 0; j < players.Count; j++)
                                            {
                                                for (int g = 0; g < players[j].turretList.Count; g++)
                                                {
                                                    players[j].turretList[g].Y =
                                                        players[j].turretList[g].Y - (0 - mapPosition.Y);
                                                    players[j].turretList[g].Update(gameTime);
                                                    for (int f = 0; f < players[j].turretList[g].getBullets.Count; f++)
                                                    {
                                                        players[j].turretList[g].getBullets[f].Y =
                                                            players[j].turretList[g].getBullets[f].Y - (0 - mapPosition.Y);
                                                        players[j].turretList[g].getBullets[f].Update(gameTime);
                                                    }
                                                }
                                            }
                                            mapPosition = new Vector2(mapPosition.X, 0);
                                        }
                                        // Right edge: the survivor's X works out to mapPosition.X
                                        // and other objects move by mapPosition.X minus 500. For
                                        // example, with 600 the survivor sits at X 600, everything
                                        // moves 100 right, and mapPosition.X is set to 500.
                                        if (mapPosition.X + mapWidth >= mapFullWidth)
                                        {
                                            players[i].Position = new Vector2(1000 -
                                                (1000 - mapPosition.X), players[i].Position.Y);
                                            foreach (Zombie z in zombies)
                                            {
                                                z.X = z.Position.X - (500 - mapPosition.X);
                                            }
                                            foreach (Money m in pickUps)
                                            {
                                                m.X = m.Position.X - (500 - mapPosition.X);
                                            }
                                            for (int g = 0; g < players[i].gList.Count; g++)
                                            {
                                                for (int h = 0; h < players[i].gList[g].blist.Count; h++)
                                                {
                                                    players[i].gList[g].blist[h].X =
                                                        players[i].gList[g].blist[h].X - (500 - mapPosition.X);
                                                    players[i].gList[g].blist[h].Update(gameTime);
                                                }
                                            }
                                            for (int j = 0; j < players.Count; j++)
                                            {
                                                for (int g = 0; g < players[j].turretList.Count; g++)
                                                {
                                                    players[j].turretList[g].X =
                                                        players[j].turretList[g].X - (500 - mapPosition.X);
                                                    players[j].turretList[g].Update(gameTime);
                                                    for (int f = 0; f < players[j].turretList[g].getBullets.Count; f++)
                                                    {
                                                        players[j].turretList[g].getBullets[f].X =
                                                            players[j].turretList[g].getBullets[f].X - (500 - mapPosition.X);
                                                        players[j].turretList[g].getBullets[f].Update(gameTime);
                                                    }
                                                }
                                            }
                                            mapPosition = new Vector2(500, mapPosition.Y);
                                        }
                                        // Bottom edge: the survivor's Y works out to mapPosition.Y
                                        // minus 300 and other objects move by mapPosition.Y minus
                                        // 700. For example, with 750 the survivor's Y becomes 450,
                                        // everything moves 50 down, and mapPosition.Y is set to
                                        // 700.
                                        if (mapPosition.Y + mapHeight >= mapFullHeight)
                                        {
                                            players[i].Position = new Vector2(players[i].Position.X,
                                                800 - (1000 - mapPosition.Y) - 100);
                                            foreach (Zombie z in zombies)
                                            {
                                                z.Y = z.Position.Y - (700 - mapPosition.Y);
                                            }
                                            foreach (Money m in pickUps)
                                            {
                                                m.Y = m.Position.Y - (700 - mapPosition.Y);
                                            }
                                            for (int g = 0; g < players[i].gList.Count; g++)
                                            {
                                                for (int h = 0; h < players[i].gList[g].blist.Count; h++)
                                                {
                                                    players[i].gList[g].blist[h].Y =
                                                        players[i].gList[g].blist[h].Y - (700 - mapPosition.Y);
                                                    players[i].gList[g].blist[h].Update(gameTime);
                                                }
                                            }
                                            for (int j = 0; j < players.Count; j++)
                                            {
                                                for (int g = 0; g < players[j].turretList.Count; g++)
                                                {
                                                    players[j].turretList[g].Y =
                                                        players[j].turretList[g].Y - (700 - mapPosition.Y);
                                                    players[j].turretList[g].Update(gameTime);
                                                    for (int f = 0; f < players[j].turretList[g].getBullets.Count; f++)
                                                    {
                                                        players[j].turretList[g].getBullets[f].Y =
                                                            players[j].turretList[g].getBullets[f].Y - (700 - mapPosition.Y);
                                                        players[j].turretList[g].getBullets[f].Update(gameTime);
                                                    }
                                                }
                                            }
                                            mapPosition = new Vector2(mapPosition.X, 700);
                                        }
                                    }

                                    // Undoes the clamp to 0 made above, so the loop's i++ resumes
                                    // at slot 0 after the first player was removed.
                                    if (removedFirst)
                                        i--;
                                }
                            }
                            // Pickups are only moved and collected outside survival mode.
                            if (!survivalMode)
                            {
                                for (int i = 0; i < pickUps.Count; i++)
                                {
                                    for (int j = 0; j < gravp.Length; j++)
                                    {
                                        // The pickup's velocity is added once for each gravp
                                        // entry, and each entry's camera share is taken away. With
                                        // two players, a pickup moves by twice its velocity less
                                        // gravp[0] and gravp[1].
                                        pickUps[i].Position += pickUps[i].Velocity - gravp[j];
                                    }
                                    pickUps[i].Update(gameTime);
                                    // Removing a destroyed pickup at index 0 leaves i at -1, and
                                    // the break then ends the pickup pass for this update.
                                    if (pickUps[i].destroy)
                                    {
                                        pickUps.RemoveAt(i);
                                        i--;
                                        if (i < 0)
                                        {
                                            break;
                                        }
                                    }
                                    // The first player whose centre is within 26 of the pickup
                                    // takes it. updateStats returns the player's new stats array,
                                    // the pickup is removed, and the break keeps a second player
                                    // from taking it in the same pass.
                                    foreach (Player pl in players)
                                    {
                                        if (pickUps[i] != null && Vector2.Distance(pl.Center, pickUps[i].Center) < 26)
                                        {
                                            pl.getStats = pickUps[i].updateStats(pl.getStats);
                                            pickUps.Remove(pickUps[i]);
                                            i--;
                                            break;
                                        }
                                    }
                                }
                            }
                            for (int i = 0; i < zombies.Count; i++)
                            {
                                // Each zombie gets two updates: one with the players, the shared
                                // zombie list and its own index, then the plain timed update.
                                zombies[i].Update(gameTime, players, zombies, i);
                                zombies[i].Update(gameTime);
                                // As with pickups, the zombie's velocity is added once for each
                                // gravp entry while each player's camera share is subtracted, so
                                // zombies stay fixed on the map as the view scrolls.
                                for (int j = 0; j < gravp.Length; j++)
                                {
                                    zombies[i].Position += zombies[i].Velocity - gravp[j];
                                }
                                // A zombie past a map edge margin (45 left and top, 77 right, 88
                                // bottom) is pushed back inward by its CurrentSpeed on that axis.
                                if (zombies[i].Position.X - 45 < -mapPosition.X)
                                    zombies[i].Position += new Vector2(zombies[i].CurrentSpeed, 0);
                                if (zombies[i].Position.Y - 45 < -mapPosition.Y)
                                    zombies[i].Position += new Vector2(0, zombies[i].CurrentSpeed);
                                if (zombies[i].Position.X + 77 > mapFullWidth - mapPosition.X)
                                    zombies[i].Position += new Vector2(-zombies[i].CurrentSpeed, 0);
                                if (zombies[i].Position.Y + 88 > mapFullHeight - mapPosition.Y)
                                    zombies[i].Position += new Vector2(0, -zombies[i].CurrentSpeed);
                            }
                        }
                        //This happens when every player is dead and score is being shown
                        else if (!showScore)
                        {
                            // showScore makes this block run once, on the first update after the
                            // last player is removed. The reset at its end leaves showScore set.
                            showScore = true;
                            //Add all of the dead to the scores lists
                            for (int i = 0; i < deadNum.Count; i++)
                            {
                                // deadNum.Remove drops the first entry equal to deadNum[i], which
                                // is the one at i while the indices are distinct. i-- then keeps i
                                // at 0 until every dead player has been moved into tempPlay.
                                tempPlay.Add(prevPlayers[deadNum[i]]);
                                deadNum.Remove(deadNum[i]);
                                i--;
                            }
                            // tempPlay is ordered by pad number with the same four passes used at
                            // wave end, reading from an unchanged copy.
                            List<Player> tempPlayers = new List<Player>();
                            for (int i = 0; i < tempPlay.Count; i++)
                            {
                                tempPlayers.Add(tempPlay[i]);
                            }
                            for (int i = 0; i < tempPlay.Count; i++)
                            {
                                if (tempPlayers[i].padNum == PlayerIndex.One)
                                {
                                    tempPlay[0] = tempPlayers[i];
                                }
                            }
                            for (int i = 0; i < tempPlay.Count; i++)
                            {
                                if (tempPlayers[i].padNum == PlayerIndex.Two)
                                {
                                    if (tempPlay[0].padNum == PlayerIndex.One)
                                        tempPlay[1] = tempPlayers[i];
                                    else
                                        tempPlay[0] = tempPlayers[i];
                                }
                            }
                            for (int i = 0; i < tempPlay.Count; i++)
                            {
                                if (tempPlayers[i].padNum == PlayerIndex.Three)
                                {
                                    if (tempPlay.Count > 2 && tempPlay[0].padNum == PlayerIndex.One && tempPlay[1].padNum == PlayerIndex.Two)
                                        tempPlay[2] = tempPlayers[i];
                                    else if (tempPlay[0].padNum == PlayerIndex.One || tempPlay[0].padNum == PlayerIndex.Two)
                                        tempPlay[1] = tempPlayers[i];
                                    else
                                        tempPlay[0] = tempPlayers[i];
                                }
                            }
                            for (int i = 0; i < tempPlay.Count; i++)
                            {
                                if (tempPlayers[i].padNum == PlayerIndex.Four)
                                {
                                    if (tempPlay.Count > 3 && tempPlay[2].padNum == PlayerIndex.Three)
                                        tempPlay[3] = tempPlayers[i];
                                    else if (tempPlay.Count > 2 && tempPlay[1].padNum == PlayerIndex.Two ||
                                        tempPlay.Count > 2 && tempPlay[1].padNum == PlayerIndex.Three)
                                        tempPlay[2] = tempPlayers[i];
                                    else if (tempPlay[0].padNum == PlayerIndex.One || tempPlay[0].padNum == PlayerIndex.Two
                                        || tempPlay[0].padNum == PlayerIndex.Three)
                                        tempPlay[1] = tempPlayers[i];
                                    else
                                        tempPlay[0] = tempPlayers[i];
                                }
                            }

                            //Keep track of the scores
                            if (!survivalMode)
                            {
                                // The normal-mode table is read first from up to five lines into
                                // scores. ReadLine returns null past the end of the file, and such
                                // lines leave their score as it was; a line that is not an integer
                                // makes int.Parse throw.
                                if (saveDevice.IsReady)
                                {
                                    if (saveDevice.FileExists("TestContainer", "MyFile.txt"))
                                        saveDevice.Load("TestContainer", "MyFile.txt", action ?? (action = delegate(Stream stream)
                                            {
                                                using (StreamReader reader = new StreamReader(stream))
                                                {
                                                    string[] line = new string[5];
                                                    for (int i = 0; i < line.Length; i++)
                                                    {
                                                        line[i] = reader.ReadLine();
                                                    }
                                                    for (int i = 0; i < line.Length; i++)
                                                    {
                                                        if (line[i] != null)
                                                            scores[i] = int.Parse(line[i]);
                                                    }
                                                }
                                            }));
                                }
                                // Blocks the update thread for 200 milliseconds between the load
                                // and the save calls.
                                System.Threading.Thread.Sleep(200);
                                if (saveDevice.IsReady)
                                    saveDevice.SaveAsync("TestContainer", "MyFile.txt", action2 ?? (action2 = delegate(Stream stream)
                                    {
                                        using (StreamWriter writer = new StreamWriter(stream))
                                        {
                                            // For each rank from the top, the prevPlayers entry
                                            // with the highest stat 9 is found; max stays 0 when
                                            // no stat is above 0. If that value beats the score at
                                            // this rank, the lower scores move down one place, it
                                            // is inserted, and that player is removed so it cannot
                                            // be placed twice.
                                            int max = 0;
                                            int maxStat = 0;
                                            for (int i = 0; i < scores.Length; i++)
                                            {
                                                max = 0;
                                                maxStat = 0;
                                                for (int p = 0; p < prevPlayers.Count; p++)
                                                {
                                                    if (maxStat < prevPlayers[p].getStats[9])
                                                    {
                                                        maxStat = prevPlayers[p].getStats[9];
                                                        max = p;
                                                    }
                                                }
                                                if (prevPlayers.Count > 0)
                                                {
                                                    // Example: scores 900, 500, 300, 200, 100 and
                                                    // players with 600 and 250. Rank 0 keeps 900. At
                                                    // rank 1, 600 is inserted, giving 900, 600, 500,
                                                    // 300, 200. The 250 fails at ranks 2 and 3 and is
                                                    // inserted at rank 4, giving 900, 600, 500, 300,
                                                    // 250.
                                                    if (prevPlayers[max].getStats[9] > scores[i])
                                                    {
                                                        for (int l = scores.Length - 1; l > i; l--)
                                                        {
                                                            scores[l] = scores[l - 1];
                                                        }
                                                        scores[i] = prevPlayers[max].getStats[9];
                                                        // This removes players from prevPlayers itself, so
                                                        // the roster is consumed by the ranking once the
                                                        // save delegate has run.
                                                        prevPlayers.Remove(prevPlayers[max]);
                                                    }
                                                }
                                            }
                                            // Always writes exactly five lines, one score each,
                                            // which matches the five lines the loader reads.
                                            writer.WriteLine(scores[0]);
                                            writer.WriteLine(scores[1]);
                                            writer.WriteLine(scores[2]);
                                            writer.WriteLine(scores[3]);
                                            writer.WriteLine(scores[4]);
                                        }
                                    }));
                            }
                            else
                            {
                                if (saveDevice.IsReady)
                                {
                                    // Survival mode keeps its own table in a separate container
                                    // and file and uses scoresSurvival; the load, pause and
                                    // ranking steps match the normal-mode ones above.
                                    if (saveDevice.FileExists("TestContainer2", "MyFile2.txt"))
                                        saveDevice.Load("TestContainer2", "MyFile2.txt", action3 ?? (action3 = delegate(Stream stream)
                                            {
                                                using (StreamReader reader = new StreamReader(stream))
                                                {
                                                    string[] line = new string[5];
                                                    for (int i = 0; i < line.Length; i++)
                                                    {
                                                        line[i] = reader.ReadLine();
                                                    }
                                                    for (int i = 0; i < line.Length; i++)
                                                    {
                                                        if (line[i] != null)
                                                            scoresSurvival[i] = int.Parse(line[i]);
                                                    }
                                                }
                                            }));
                                }
                                System.Threading.Thread.Sleep(200);
                                if (saveDevice.IsReady)
                                    saveDevice.SaveAsync("TestContainer2", "MyFile2.txt", action4 ?? (action4 = delegate(Stream stream)
                                    {
                                        using (StreamWriter writer = new StreamWriter(stream))
                                        {
                                            int max = 0;
                                            int maxStat = 0;
                                            // Same ranking as the normal-mode table, by stat 9,
                                            // with each placed player removed from prevPlayers.
                                            for (int i = 0; i < scoresSurvival.Length; i++)
                                            {
                                                max = 0;
                                                maxStat = 0;
                                                for (int p = 0; p < prevPlayers.Count; p++)
                                                {
                                                    if (maxStat < prevPlayers[p].getStats[9])
                                                    {
                                                        maxStat = prevPlayers[p].getStats[9];
                                                        max = p;
                                                    }
                                                }
                                                if (prevPlayers.Count > 0)
                                                {
                                                    if (prevPlayers[max].getStats[9] > scoresSurvival[i])
                                                    {
                                                        for (int l = scoresSurvival.Length - 1; l > i; l--)
                                                        {
                                                            scoresSurvival[l] = scoresSurvival[l - 1];
                                                        }
                                                        scoresSurvival[i] = prevPlayers[max].getStats[9];
                                                        prevPlayers.Remove(prevPlayers[max]);
                                                    }
                                                }
                                            }
                                            writer.WriteLine(scoresSurvival[0]);
                                            writer.WriteLine(scoresSurvival[1]);
                                            writer.WriteLine(scoresSurvival[2]);
                                            writer.WriteLine(scoresSurvival[3]);
                                            writer.WriteLine(scoresSurvival[4]);
                                        }
                                    }));

                            }
                            //RESET GAME VARIABLES
                            survivalMode = false;
                            // Back to the title state: survival is turned off, all match lists are
                            // emptied, the camera returns to (250, 350), the player screen is
                            // closed, the first title image is reloaded, and every ready flag is
                            // cleared.
                            zombies.Clear();
                            pickUps.Clear();
                            players.Clear();
                            mapPosition = new Vector2(250, 350);
                            playerScreen = false;
                            titleTex = Content.Load<Texture2D>("title1");
                            for (int i = 0; i < playersReady.Length; i++)
                            {
                                playersReady[i] = false;
                            }
                        }
                    }
                    else if (!gamePaused)
                        ControllersTitle();
                }
                // Pause, story, end and trial input all go through ControllersPause, and off the
                // title screen it also runs during normal play.
                if (!titleScreen || story || end || trial)
                    ControllersPause();
                //END GAME STUFF
            }
            else
            {   //The title screen stuff
                // Intro branch: elapsed seconds build up until time2 passes 5 and gameplay takes
                // over.
                time2 += (float)gameTime.ElapsedGameTime.TotalSeconds;
                // From 4.9 seconds until time2 passes 5, Play is called on each update.
                if (time2 > 4.9)
                    MediaPlayer.Play(music);
                // The intro frame steps every 0.05 seconds from ricolatexs[1] just after 0.05 s to
                // ricolatexs[43] after 2.15 s. The last frame is then held, and before 0.05 s
                // velvaniaTex is left as it was.
                if (time2 > 2.15f)
                    velvaniaTex = ricolatexs[43];
                else if (time2 > 2.1f)
                    velvaniaTex = ricolatexs[42];
                else if (time2 > 2.05f)
                    velvaniaTex = ricolatexs[41];
                else if (time2 > 2f)
                    velvaniaTex = ricolatexs[40];
                else if (time2 > 1.95f)
                    velvaniaTex = ricolatexs[39];
                else if (time2 > 1.9f)
                    velvaniaTex = ricolatexs[38];
                else if (time2 > 1.85f)
                    velvaniaTex = ricolatexs[37];
                else if (time2 > 1.8f)
                    velvaniaTex = ricolatexs[36];
                else if (time2 > 1.75f)
                    velvaniaTex = ricolatexs[35];
                else if (time2 > 1.7f)
                    velvaniaTex = ricolatexs[34];
                else if (time2 > 1.65f)
                    velvaniaTex = ricolatexs[33];
                else if (time2 > 1.6f)
                    velvaniaTex = ricolatexs[32];
                else if (time2 > 1.55f)
                    velvaniaTex = ricolatexs[31];
                else if (time2 > 1.5f)
                    velvaniaTex = ricolatexs[30];
                else if (time2 > 1.45f)
                    velvaniaTex = ricolatexs[29];
                else if (time2 > 1.4f)
                    velvaniaTex = ricolatexs[28];
                else if (time2 > 1.35f)
                    velvaniaTex = ricolatexs[27];
                else if (time2 > 1.3f)
                    velvaniaTex = ricolatexs[26];
                else if (time2 > 1.25f)
                    velvaniaTex = ricolatexs[25];
                else if (time2 > 1.2f)
                    velvaniaTex = ricolatexs[24];
                else if (time2 > 1.15f)
                    velvaniaTex = ricolatexs[23];
                else if (time2 > 1.1f)
                    velvaniaTex = ricolatexs[22];
                else if (time2 > 1.05f)
                    velvaniaTex = ricolatexs[21];
                else if (time2 > 1f)
                    velvaniaTex = ricolatexs[20];
                else if (time2 > .95f)
                    velvaniaTex = ricolatexs[19];
                else if (time2 > .9f)
                    velvaniaTex = ricolatexs[18];
                else if (time2 > .85f)
                    velvaniaTex = ricolatexs[17];
                else if (time2 > .8f)
                    velvaniaTex = ricolatexs[16];
                else if (time2 > .75f)
                    velvaniaTex = ricolatexs[15];
                else if (time2 > .7f)
                    velvaniaTex = ricolatexs[14];
                else if (time2 > .65f)
                    velvaniaTex = ricolatexs[13];
                else if (time2 > .6f)
                    velvaniaTex = ricolatexs[12];
                else if (time2 > .55f)
                    velvaniaTex = ricolatexs[11];
                else if (time2 > .5f)
                    velvaniaTex = ricolatexs[10];
                else if (time2 > .45f)
                    velvaniaTex = ricolatexs[9];
                else if (time2 > .4f)
                    velvaniaTex = ricolatexs[8];
                else if (time2 > .35f)
                    velvaniaTex = ricolatexs[7];
                else if (time2 > .3f)
                    velvaniaTex = ricolatexs[6];
                else if (time2 > .25f)
                    velvaniaTex = ricolatexs[5];
                else if (time2 > .2f)
                    velvaniaTex = ricolatexs[4];
                else if (time2 > .15f)
                    velvaniaTex = ricolatexs[3];
                else if (time2 > .1f)
                    velvaniaTex = ricolatexs[2];
                else if (time2 > .05f)
                    velvaniaTex = ricolatexs[1];
            }
            // Reached on both branches, so XNA's own game components are updated on every call,
            // including intro frames.
            base.Update(gameTime);
        }
    }
}
