/*
 * Renders each frame of the game and loads and saves the two five-entry high-score tables. Draw
 * calls run back to front in one sprite batch, so whatever is drawn later covers what came before.
 * During play that means the map, the actors, a second map layer, the boss health bars and the
 * player markers, then the HUD. Title, selection, high-score and score screens come next, and
 * full-screen overlays last. Draw also changes game state: a shared `time` accumulator drives a
 * one-second zombie clear while a player's tech is in use, and a seven-second score screen that
 * resets the whole session to the title. The save methods merge `prevPlayers` into the descending
 * `scores` or `scoresSurvival` array and write five lines, which the load methods parse back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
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
        /// This is called when the game should draw itself.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Draw(GameTime gameTime)
        {
            // Clears the back buffer before anything is drawn.
            GraphicsDevice.Clear(Color.CornflowerBlue);
            Viewport viewport = GraphicsDevice.Viewport;
            Rectangle screenRectangle = new Rectangle(0, 0, viewport.Width, viewport.Height);
            // Picks a mapWidth by mapHeight window of the map at mapPosition and stretches it over
            // the whole viewport, so moving mapPosition scrolls the map. After a reset it starts
            // at (250, 350).
            Rectangle sourceRectangle = new Rectangle((int)mapPosition.X, (int)mapPosition.Y, mapWidth, mapHeight);

            // Everything is drawn inside this one Begin/End pair in call order, so the order of
            // the draws below is the layering order.
            this.spriteBatch.Begin();
            if (!titleScreen)
            {
                // Base map layer, drawn through the same source window as the second layer at
                // allTextures[28] so the two stay aligned.
                this.spriteBatch.Draw(allTextures[27], screenRectangle, sourceRectangle, Color.White);

                // Money pickups are shown only outside survival mode.
                if (!survivalMode)
                {
                    foreach (Money o in pickUps)
                    {
                        o.Draw(spriteBatch);
                    }
                }

                // Zombies are drawn before players so players appear on top of them.
                foreach (Zombie z in zombies)
                {
                    z.Draw(spriteBatch);
                }
                foreach (Player p in players)
                {
                    p.Draw(this.spriteBatch);
                }

                // Second map layer, drawn after the actors so its opaque parts cover them.
                this.spriteBatch.Draw(allTextures[28], screenRectangle, sourceRectangle, Color.White);

                // While a player's tech is in use, a black-tinted full-screen texture is drawn and
                // the shared `time` field advances. Once more than one second has passed, every
                // zombie is removed and the flags and timer are reset. Each player with the flag
                // set adds the frame time again, so two active players reach the second twice as
                // fast.
                for (int j = 0; j < players.Count; j++)
                {
                    if (players[j].techinUse)
                    {
                        this.spriteBatch.Draw(allTextures[56], screenRectangle, Color.Black);
                        techisUsed = true;

                        time += (float)(gameTime.ElapsedGameTime.TotalSeconds);

                        if (time > 1)
                        {
                            zombies.Clear();
                            time = 0;
                            players[j].techinUse = false;
                            techisUsed = false;
                        }
                    }
                }

                
                //Player Numbers
                List<int> num = new List<int>();
                // Builds the list of pad numbers 1 to 4 that belong to the players in the list.
                // These are the candidates for a marker below.
                for (int i = 0; i < players.Count; i++)
                {
                    if (players[i].padNum == PlayerIndex.One)
                        num.Add(1);
                    if (players[i].padNum == PlayerIndex.Two)
                        num.Add(2);
                    if (players[i].padNum == PlayerIndex.Three)
                        num.Add(3);
                    if (players[i].padNum == PlayerIndex.Four)
                        num.Add(4);
                }

               
                // Removes a pad number from the marker list when a player with isrectBool set
                // stands in that pad's screen corner. The corners are pad 1 top-left (x < 325, y <
                // 150), pad 2 top-right (x > 645, y < 150), pad 3 bottom-left (x < 325, y > 625)
                // and pad 4 bottom-right (x > 645, y > 625). The position tested is player i's,
                // whatever pad that player uses.
                for (int i = 0; i < players.Count; i++)
                {
                    if (players[i].Position.X < 325 && players[i].Position.Y < 150 && num.Contains(1) && players[i].isrectBool)
                    {
                        num.Remove(1);
                    }
                    if (players[i].Position.X > 645 && players[i].Position.Y < 150 && num.Contains(2) && players[i].isrectBool)
                    {
                        num.Remove(2);
                    }
                    if (players[i].Position.X < 325 && players[i].Position.Y > 625 && num.Contains(3) && players[i].isrectBool)
                    {
                        num.Remove(3);
                    }
                    if (players[i].Position.X > 645 && players[i].Position.Y > 625 && num.Contains(4) && players[i].isrectBool)
                    {
                        num.Remove(4);
                    }
                }
               
              

                // Wave 5 boss bar above zombies[0], centred on its rectangle and 15 px above it. A
                // gray background 9 px high is drawn first, then a red fill scaled by
                // CurrentHealth / 40, then the frame from the texture's top 9 rows. The multiply
                // comes before the integer divide, so with a 60 px texture and 20 health the fill
                // is 60 * 20 / 40 = 30 px.
                if (waveNum == 5 && zombies.Count > 0)
                {
                    this.spriteBatch.Draw(allTextures[17],
                    new Rectangle((int)zombies[0].X + zombies[0].Rect.Width / 2 - allTextures[17].Width / 2, (int)zombies[0].Y - 15, allTextures[17].Width, 9),
                    new Rectangle(0, 19, allTextures[17].Width, 7), Color.Gray);
                    this.spriteBatch.Draw(allTextures[17],
                        new Rectangle((int)zombies[0].X + zombies[0].Rect.Width / 2 - allTextures[17].Width / 2, (int)zombies[0].Y - 15, allTextures[17].Width * zombies[0].CurrentHealth / 40, 7),
                        new Rectangle(0, 19, allTextures[17].Width, 615), Color.Red);
                    this.spriteBatch.Draw(allTextures[17], new Vector2((int)zombies[0].X + zombies[0].Rect.Width / 2 - allTextures[17].Width / 2, (int)zombies[0].Y - 15),
                    new Rectangle(0, 0, allTextures[17].Width, 9), Color.White);

                }
                // Same boss bar on wave 10, with the fill scaled by CurrentHealth / 100.
                if (waveNum == 10 && zombies.Count > 0)
                {
                    this.spriteBatch.Draw(allTextures[17],
                    new Rectangle((int)zombies[0].X + zombies[0].Rect.Width / 2 - allTextures[17].Width / 2, (int)zombies[0].Y - 15, allTextures[17].Width, 9),
                    new Rectangle(0, 19, allTextures[17].Width, 7), Color.Gray);
                    this.spriteBatch.Draw(allTextures[17],
                        new Rectangle((int)zombies[0].X + zombies[0].Rect.Width / 2 - allTextures[17].Width / 2, (int)zombies[0].Y - 15, allTextures[17].Width * zombies[0].CurrentHealth / 100, 7),
                        new Rectangle(0, 19, allTextures[17].Width, 615), Color.Red);
                    this.spriteBatch.Draw(allTextures[17], new Vector2((int)zombies[0].X + zombies[0].Rect.Width / 2 - allTextures[17].Width / 2, (int)zombies[0].Y - 15),
                    new Rectangle(0, 0, allTextures[17].Width, 9), Color.White);

                }
                // Same boss bar on wave 15, with the fill scaled by CurrentHealth / 400.
                if (waveNum == 15 && zombies.Count > 0)
                {
                    this.spriteBatch.Draw(allTextures[17],
                    new Rectangle((int)zombies[0].X + zombies[0].Rect.Width / 2 - allTextures[17].Width / 2, (int)zombies[0].Y - 15, allTextures[17].Width, 9),
                    new Rectangle(0, 19, allTextures[17].Width, 7), Color.Gray);
                    this.spriteBatch.Draw(allTextures[17],
                        new Rectangle((int)zombies[0].X + zombies[0].Rect.Width / 2 - allTextures[17].Width / 2, (int)zombies[0].Y - 15, allTextures[17].Width * zombies[0].CurrentHealth / 400, 7),
                        new Rectangle(0, 19, allTextures[17].Width, 615), Color.Red);
                    this.spriteBatch.Draw(allTextures[17], new Vector2((int)zombies[0].X + zombies[0].Rect.Width / 2 - allTextures[17].Width / 2, (int)zombies[0].Y - 15),
                    new Rectangle(0, 0, allTextures[17].Width, 9), Color.White);

                }

                // Draws a coloured marker over each player whose pad number is still in the list:
                // pad 1 dark blue, 2 dark red, 3 dark goldenrod, 4 dark green. The cases work out
                // which list index holds that pad from the player count and the padNum of the
                // first entries. For example, with pads Two and Four in play, n = 1 matches
                // players[0] (pad Two, dark red) and n = 3 with two players picks players[1] (dark
                // green). Pad 1 always uses players[0].
                for (int i = 0; i < num.Count; i++)
                {
                    int n = num[i] - 1;
                    if (n == 0)
                        this.spriteBatch.Draw(allTextures[16], players[0].Rect, Color.DarkBlue);
                    else if (n == 1 && players.Count > 1 && players[0].padNum == PlayerIndex.Two)
                        this.spriteBatch.Draw(allTextures[16], players[0].Rect, Color.DarkRed);
                    else if (n == 1 && players.Count > 1 && players[1].padNum == PlayerIndex.Two)
                        this.spriteBatch.Draw(allTextures[16], players[1].Rect, Color.DarkRed);
                    else if (n == 1 && players.Count == 1 && players[0].padNum == PlayerIndex.Two)
                        this.spriteBatch.Draw(allTextures[16], players[0].Rect, Color.DarkRed);
                    else if (n == 2 && players.Count > 2)
                        this.spriteBatch.Draw(allTextures[16], players[2].Rect, Color.DarkGoldenrod);
                    else if (n == 2 && players.Count == 2 && i == 1 && players[0].padNum != PlayerIndex.Three)
                        this.spriteBatch.Draw(allTextures[16], players[1].Rect, Color.DarkGoldenrod);
                    else if ((n == 2 && players.Count == 2 && i == 0 && players[0].padNum == PlayerIndex.Three) || (n == 2 && players.Count == 1))
                        this.spriteBatch.Draw(allTextures[16], players[0].Rect, Color.DarkGoldenrod);
                    else if (n == 3 && players.Count == 4)
                        this.spriteBatch.Draw(allTextures[16], players[3].Rect, Color.DarkGreen);
                    else if (n == 3 && players.Count == 3)
                        this.spriteBatch.Draw(allTextures[16], players[2].Rect, Color.DarkGreen);
                    else if (n == 3 && players.Count == 2)
                        this.spriteBatch.Draw(allTextures[16], players[1].Rect, Color.DarkGreen);
                    else if (n == 3 && players.Count == 1)
                        this.spriteBatch.Draw(allTextures[16], players[0].Rect, Color.DarkGreen);
                }

                // Second player draw pass, layered above the markers and boss bars.
                foreach (Player p in players)
                {
                    p.Draw2(this.spriteBatch);
                }
            }
            else
            {
                // Title screen background, drawn under any selection slots.
                this.spriteBatch.Draw(titleTex, screenRectangle, Color.White);
                // The trial-mode notice appears only on the bare title, not on any sub-screen.
                if (Guide.IsTrialMode)
                {
                    if (!playerScreen && !survivalMode && !highscores && !controls && titleScreen)
                        spriteBatch.DrawString(font, "Not In Trial", new Vector2(640, 540), Color.White);
                }
                // Player selection shows four slots, 150x200 at y = 500 and x = 125, 325, 525,
                // 725. A ready slot that has not chosen shows its class preview, a chosen slot
                // shows texture 35, and any other slot shows texture 34.
                if (playerScreen && titleScreen)
                {
                    if (playersReady[0] && !chosePlayer[0])
                        this.spriteBatch.Draw(playerTypeTex[0], new Rectangle(125, 500, 150, 200), Color.White);
                    else if (chosePlayer[0])
                        this.spriteBatch.Draw(allTextures[35], new Rectangle(125, 500, 150, 200), Color.White);
                    else
                        this.spriteBatch.Draw(allTextures[34], new Rectangle(125, 500, 150, 200), Color.White);
                    if (playersReady[1] && !chosePlayer[1])
                        this.spriteBatch.Draw(playerTypeTex[1], new Rectangle(325, 500, 150, 200), Color.White);
                    else if (chosePlayer[1])
                        this.spriteBatch.Draw(allTextures[35], new Rectangle(325, 500, 150, 200), Color.White);
                    else
                        this.spriteBatch.Draw(allTextures[34], new Rectangle(325, 500, 150, 200), Color.White);
                    if (playersReady[2] && !chosePlayer[2])
                        this.spriteBatch.Draw(playerTypeTex[2], new Rectangle(525, 500, 150, 200), Color.White);
                    else if (chosePlayer[2])
                        this.spriteBatch.Draw(allTextures[35], new Rectangle(525, 500, 150, 200), Color.White);
                    else
                        this.spriteBatch.Draw(allTextures[34], new Rectangle(525, 500, 150, 200), Color.White);
                    if (playersReady[3] && !chosePlayer[3])
                        this.spriteBatch.Draw(playerTypeTex[3], new Rectangle(725, 500, 150, 200), Color.White);
                    else if (chosePlayer[3])
                        this.spriteBatch.Draw(allTextures[35], new Rectangle(725, 500, 150, 200), Color.White);
                    else
                        this.spriteBatch.Draw(allTextures[34], new Rectangle(725, 500, 150, 200), Color.White);

                    // The banner appears once at least one player exists.
                    if (players.Count > 0)
                        this.spriteBatch.Draw(allTextures[36], new Rectangle(2, 330, 996, 58), Color.White);
                }

                else if (survivalMode && titleScreen)
                {
                    // Survival selection uses the same four slots but has no class preview: ready
                    // shows texture 35, otherwise texture 34.
                    if (playersReady[0])
                        this.spriteBatch.Draw(allTextures[35], new Rectangle(125, 500, 150, 200), Color.White);
                    else
                        this.spriteBatch.Draw(allTextures[34], new Rectangle(125, 500, 150, 200), Color.White);
                    if (playersReady[1])
                        this.spriteBatch.Draw(allTextures[35], new Rectangle(325, 500, 150, 200), Color.White);
                    else
                        this.spriteBatch.Draw(allTextures[34], new Rectangle(325, 500, 150, 200), Color.White);
                    if (playersReady[2])
                        this.spriteBatch.Draw(allTextures[35], new Rectangle(525, 500, 150, 200), Color.White);
                    else
                        this.spriteBatch.Draw(allTextures[34], new Rectangle(525, 500, 150, 200), Color.White);
                    if (playersReady[3])
                        this.spriteBatch.Draw(allTextures[35], new Rectangle(725, 500, 150, 200), Color.White);
                    else
                        this.spriteBatch.Draw(allTextures[34], new Rectangle(725, 500, 150, 200), Color.White);

                    if (players.Count > 0)
                        this.spriteBatch.Draw(allTextures[36], new Rectangle(2, 330, 996, 58), Color.White);

                }
            }

            // Wave badge during normal play. A two-digit wave number is drawn 7 px further left
            // (493 instead of 500) so it stays roughly centred on the badge.
            if (!titleScreen && !playerScreen && !survivalMode && !highscores)
            {
                this.spriteBatch.Draw(allTextures[37], new Rectangle(482, 30, 47, 42), Color.White);
                if (waveNum < 10)
                    this.spriteBatch.DrawString(font2, waveNum.ToString(), new Vector2(500, 35), Color.White);
                else
                    this.spriteBatch.DrawString(font2, waveNum.ToString(), new Vector2(493, 35), Color.White);

            }
            //HIGHSCORES
            if (highscores)
            {
                // Lists each high score 90 px apart, starting at y = 250. survivalHighscores
                // selects which table is shown.
                if (survivalHighscores)
                {
                    for (int i = 0; i < scoresSurvival.Length; i++)
                    {
                        this.spriteBatch.DrawString(font2, scoresSurvival[i].ToString(), new Vector2(260, 250 + i * 90), Color.White);
                    }
                }
                else
                {
                    for (int i = 0; i < scores.Length; i++)
                    {
                        this.spriteBatch.DrawString(font2, scores[i].ToString(), new Vector2(260, 250 + i * 90), Color.White);
                    }
                }
            }
            // The score screen shows each finished player's getStats[9] on the row for their pad:
            // y = 330, 415, 500 or 585 for pads One to Four.
            if (showScore)
            {
                this.spriteBatch.Draw(allTextures[38], screenRectangle, Color.White);

                for (int i = 0; i < tempPlay.Count; i++)
                {
                    if (tempPlay[i].padNum == PlayerIndex.One)
                        this.spriteBatch.DrawString(font2, tempPlay[i].getStats[9].ToString(),
                        new Vector2(260, 330), Color.White);

                    if (tempPlay[i].padNum == PlayerIndex.Two)
                        this.spriteBatch.DrawString(font2, tempPlay[i].getStats[9].ToString(),
                            new Vector2(260, 415), Color.White);

                    if (tempPlay[i].padNum == PlayerIndex.Three)
                        this.spriteBatch.DrawString(font2, tempPlay[i].getStats[9].ToString(),
                            new Vector2(260, 500), Color.White);

                    if (tempPlay[i].padNum == PlayerIndex.Four)
                        this.spriteBatch.DrawString(font2, tempPlay[i].getStats[9].ToString(),
                            new Vector2(260, 585), Color.White);
                }
                // This uses the same `time` field as the tech timer. After more than 7 seconds on
                // the score screen, the session resets to the title.
                time += (float)(gameTime.ElapsedGameTime.TotalSeconds);
                if (time > 7)
                {
                    // Puts the wave state back to its starting values, so the next game begins at
                    // wave 1.
                    this.numSpawned = 2;
                    this.waveGoing = true;
                    this.waveNum = 1;

                    time = 0;
                    showScore = false;
                    titleScreen = true;
                    // Restarts the title music.
                    music = Content.Load<Song>("Zombie Theme");
                    MediaPlayer.Play(music);

                    // Empties every per-game collection, including prevPlayers, so the next
                    // session starts with no players, zombies, pickups or carried-over scores.
                    tempPlay.Clear();
                    survivalMode = false;
                    zombies.Clear();
                    pickUps.Clear();
                    this.spawnNum = 0;
                    players.Clear();
                    deadNum.Clear();
                    prevPlayers.Clear();
                    mapPosition = new Vector2(250f, 350f);
                    playerScreen = false;
                    titleTex = Content.Load<Texture2D>("title1");
                    startPerRound = 10;

                    // Returns every selection slot to unready, unchosen and "healer". The four
                    // lines after the loop then replace each slot's preview texture with its own
                    // per-slot image.
                    for (int i = 0; i < 4; i++)
                    {
                        playersReady[i] = false;
                        chosePlayer[i] = false;
                        playerType[i] = "healer";
                        playerTypeTex[i] = Content.Load<Texture2D>("playerheal");
                    }
                    playerTypeTex[0] = allTextures[51];
                    playerTypeTex[1] = Content.Load<Texture2D>("p2playerheal");
                    playerTypeTex[2] = Content.Load<Texture2D>("p4playerheal");
                    playerTypeTex[3] = Content.Load<Texture2D>("p3playerheal");

                    gamePaused = false;

                }

            }

            // Between waves in play, overlay 60 covers the screen.
            if (!waveGoing && !showScore && !titleScreen)
                this.spriteBatch.Draw(allTextures[60], screenRectangle, Color.White);

            // Story, end, pause and trial overlays are drawn in this order, so a later one covers
            // an earlier one if both are active.
            if (story)
                this.spriteBatch.Draw(allTextures[57], screenRectangle, Color.White);
            if (end)
                this.spriteBatch.Draw(allTextures[58], screenRectangle, Color.White);

            if (gamePaused)
                this.spriteBatch.Draw(pauseTex, screenRectangle, Color.White);
            if (trial)
                this.spriteBatch.Draw(allTextures[59], screenRectangle, Color.White);

            // The splash image covers everything while time2 is at most 5.
            if(time2 <= 5)
                this.spriteBatch.Draw(velvaniaTex, screenRectangle, Color.White);

            // Ends the batch and submits the queued draws.
            this.spriteBatch.End();

            base.Draw(gameTime);

        }

        /// <summary>
        /// Reads up to five lines from the stream into `scores`. A missing line (null at end of
        /// stream) leaves that entry unchanged, and a line that is not an integer makes int.Parse
        /// throw. Disposing the reader also closes the stream it wraps.
        /// </summary>
        void Highscores(Stream stream)
        {
            using (StreamReader reader = new StreamReader(stream))
            {
                string[] localScores = new string[5];
                for (int i = 0; i < localScores.Length; i++)
                {
                    localScores[i] = reader.ReadLine();
                }

                for (int i = 0; i < localScores.Length; i++)
                {
                    // Null lines keep their existing value, so a file with three lines updates
                    // only scores[0..2].
                    if (localScores[i] != null)
                        scores[i] = int.Parse(localScores[i]);
                }
            }

        }

        /// <summary>
        /// Merges the finished players' scores into the descending `scores` table and writes it out
        /// as five lines. For each rank i, it finds the prevPlayers entry with the highest
        /// getStats[9]. If that score is strictly greater than scores[i], it shifts the lower ranks
        /// down one place, drops the last, inserts the score at i and removes that player from
        /// prevPlayers.
        /// </summary>
        void SaveHighscores(Stream stream)
        {
            using (StreamWriter writer = new StreamWriter(stream))
            {
                int temptwo = 0;
                int tempthree = 0;
                for (int i = 0; i < scores.Length; i++)
                {
                    // The search starts from 0, so a player whose score is not above 0 is never
                    // chosen. temptwo then stays 0 and the check below compares prevPlayers[0]
                    // instead.
                    temptwo = 0;
                    tempthree = 0;
                    for (int j = 0; j < prevPlayers.Count; j++)
                    {
                        if (tempthree < prevPlayers[j].getStats[9])
                        {
                            tempthree = prevPlayers[j].getStats[9];
                            temptwo = j;
                        }
                    }
                    if (prevPlayers.Count > 0)
                    {
                        // A tie with the existing entry does not insert. For example, table
                        // [50,40,30,20,10] with players scoring 45 and 35 becomes [50,45,40,30,20]
                        // at i = 1, then [50,45,40,35,30] at i = 3.
                        if (prevPlayers[temptwo].getStats[9] > scores[i])
                        {
                            for (int j = scores.Length - 1; j > i; j--)
                            {
                                scores[j] = scores[j - 1];
                            }
                            scores[i] = prevPlayers[temptwo].getStats[9];
                            // Removing the inserted player keeps it from filling a second rank. It
                            // also leaves prevPlayers shorter after the call, so any later reader
                            // of the list sees only players who were not inserted.
                            prevPlayers.Remove(prevPlayers[temptwo]);
                        }
                    }
                }

                // Writes exactly five lines, one integer each, in the format the load methods read
                // back.
                writer.WriteLine(scores[0]);
                writer.WriteLine(scores[1]);
                writer.WriteLine(scores[2]);
                writer.WriteLine(scores[3]);
                writer.WriteLine(scores[4]);
            }
        }

        /// <summary>
        /// Same parsing as Highscores, but it fills `scoresSurvival`.
        /// </summary>
        void HighscoresSurvival(Stream stream)
        {
            using (StreamReader reader = new StreamReader(stream))
            {
                string[] localScores = new string[5];
                for (int i = 0; i < localScores.Length; i++)
                {
                    localScores[i] = reader.ReadLine();
                }

                for (int i = 0; i < localScores.Length; i++)
                {
                    if (localScores[i] != null)
                        scoresSurvival[i] = int.Parse(localScores[i]);
                }
            }

        }

        /// <summary>
        /// Same merge as SaveHighscores, applied to `scoresSurvival` and consuming the same
        /// prevPlayers list.
        /// </summary>
        void SaveHighscoresSurvival(Stream stream)
        {
            using (StreamWriter writer = new StreamWriter(stream))
            {
                int temptwo = 0;
                int tempthree = 0;
                for (int i = 0; i < scoresSurvival.Length; i++)
                {
                    temptwo = 0;
                    tempthree = 0;
                    for (int j = 0; j < prevPlayers.Count; j++)
                    {
                        if (tempthree < prevPlayers[j].getStats[9])
                        {
                            tempthree = prevPlayers[j].getStats[9];
                            temptwo = j;
                        }
                    }
                    if (prevPlayers.Count > 0)
                    {
                        // Requires strictly greater, so equal scores leave the table unchanged.
                        // Lower entries shift down, and the fifth entry is dropped.
                        if (prevPlayers[temptwo].getStats[9] > scoresSurvival[i])
                        {
                            for (int j = scoresSurvival.Length - 1; j > i; j--)
                            {
                                scoresSurvival[j] = scoresSurvival[j - 1];
                            }
                            scoresSurvival[i] = prevPlayers[temptwo].getStats[9];
                            prevPlayers.Remove(prevPlayers[temptwo]);
                        }
                    }
                }

                // Five lines are written, matching what HighscoresSurvival and the survival
                // loaders read.
                writer.WriteLine(scoresSurvival[0]);
                writer.WriteLine(scoresSurvival[1]);
                writer.WriteLine(scoresSurvival[2]);
                writer.WriteLine(scoresSurvival[3]);
                writer.WriteLine(scoresSurvival[4]);

            }
        }

        /// <summary>
        /// Reads up to five lines into `scores`, with the same null and parse behaviour as
        /// Highscores.
        /// </summary>
        void LoadScores1(Stream stream)
        {
            using (StreamReader reader = new StreamReader(stream))
            {
                string[] localScores = new string[5];
                for (int i = 0; i < localScores.Length; i++)
                {
                    localScores[i] = reader.ReadLine();
                }

                for (int i = 0; i < localScores.Length; i++)
                {
                    if (localScores[i] != null)
                        scores[i] = int.Parse(localScores[i]);

                }
            }

        }

        /// <summary>
        /// Reads up to five lines into `scoresSurvival`. Missing lines keep their previous values.
        /// </summary>
        void LoadSurvivalScores1(Stream stream)
        {
            using (StreamReader reader = new StreamReader(stream))
            {
                string[] localScores = new string[5];
                for (int i = 0; i < localScores.Length; i++)
                {
                    localScores[i] = reader.ReadLine();
                }

                for (int i = 0; i < localScores.Length; i++)
                {
                    if (localScores[i] != null)
                        scoresSurvival[i] = int.Parse(localScores[i]);
                }
            }
        }

        /// <summary>
        /// Same five-line parse into `scores`.
        /// </summary>
        void LoadScores2(Stream stream)
        {
            using (StreamReader reader = new StreamReader(stream))
            {
                string[] localScores = new string[5];
                for (int i = 0; i < localScores.Length; i++)
                {
                    localScores[i] = reader.ReadLine();
                }

                for (int i = 0; i < localScores.Length; i++)
                {
                    if (localScores[i] != null)
                        scores[i] = int.Parse(localScores[i]);
                }
            }
        }

        /// <summary>
        /// Same five-line parse into `scoresSurvival`.
        /// </summary>
        void LoadSurvivalScores2(Stream stream)
        {
            using (StreamReader reader = new StreamReader(stream))
            {
                string[] localScores = new string[5];
                for (int i = 0; i < localScores.Length; i++)
                {
                    localScores[i] = reader.ReadLine();
                }

                for (int i = 0; i < localScores.Length; i++)
                {
                    if (localScores[i] != null)
                        scoresSurvival[i] = int.Parse(localScores[i]);
                }
            }
        }

        /// <summary>
        /// Same five-line parse into `scores`. A non-numeric line throws from int.Parse before
        /// later entries are assigned.
        /// </summary>
        void LoadScores3(Stream stream)
        {
            using (StreamReader reader = new StreamReader(stream))
            {
                string[] localScores = new string[5];
                for (int i = 0; i < localScores.Length; i++)
                {
                    localScores[i] = reader.ReadLine();
                }

                for (int i = 0; i < localScores.Length; i++)
                {
                    if (localScores[i] != null)
                        scores[i] = int.Parse(localScores[i]);
                }
            }
        }

        /// <summary>
        /// Same five-line parse into `scores`.
        /// </summary>
        void LoadScores4(Stream stream)
        {
            using (StreamReader reader = new StreamReader(stream))
            {
                string[] localScores = new string[5];
                for (int i = 0; i < localScores.Length; i++)
                {
                    localScores[i] = reader.ReadLine();
                }

                for (int i = 0; i < localScores.Length; i++)
                {
                    if (localScores[i] != null)
                        scores[i] = int.Parse(localScores[i]);
                }
            }
        }

        /// <summary>
        /// Same five-line parse into `scoresSurvival`.
        /// </summary>
        void LoadSurvivalScores3(Stream stream)
        {
            using (StreamReader reader = new StreamReader(stream))
            {
                string[] localScores = new string[5];
                for (int i = 0; i < localScores.Length; i++)
                {
                    localScores[i] = reader.ReadLine();
                }

                for (int i = 0; i < localScores.Length; i++)
                {
                    if (localScores[i] != null)
                        scoresSurvival[i] = int.Parse(localScores[i]);
                }
            }
        }

        /// <summary>
        /// Same five-line parse into `scores`.
        /// </summary>
        void LoadScores5(Stream stream)
        {
            using (StreamReader reader = new StreamReader(stream))
            {
                string[] localScores = new string[5];
                for (int i = 0; i < localScores.Length; i++)
                {
                    localScores[i] = reader.ReadLine();
                }

                for (int i = 0; i < localScores.Length; i++)
                {
                    if (localScores[i] != null)
                        scores[i] = int.Parse(localScores[i]);
                }
            }
        }

        /// <summary>
        /// Same five-line parse into `scoresSurvival`.
        /// </summary>
        void LoadSurvivalScores4(Stream stream)
        {
            using (StreamReader reader = new StreamReader(stream))
            {
                string[] localScores = new string[5];
                for (int i = 0; i < localScores.Length; i++)
                {
                    localScores[i] = reader.ReadLine();
                }

                for (int i = 0; i < localScores.Length; i++)
                {
                    if (localScores[i] != null)
                        scoresSurvival[i] = int.Parse(localScores[i]);
                }
            }
        }

        /// <summary>
        /// Same five-line parse into `scores`.
        /// </summary>
        void LoadScores6(Stream stream)
        {
            using (StreamReader reader = new StreamReader(stream))
            {
                string[] localScores = new string[5];
                for (int i = 0; i < localScores.Length; i++)
                {
                    localScores[i] = reader.ReadLine();
                }

                for (int i = 0; i < localScores.Length; i++)
                {
                    if (localScores[i] != null)
                        scores[i] = int.Parse(localScores[i]);
                }
            }
        }

        /// <summary>
        /// Same five-line parse into `scores`.
        /// </summary>
        void LoadScores7(Stream stream)
        {
            using (StreamReader reader = new StreamReader(stream))
            {
                string[] localScores = new string[5];
                for (int i = 0; i < localScores.Length; i++)
                {
                    localScores[i] = reader.ReadLine();
                }

                for (int i = 0; i < localScores.Length; i++)
                {
                    if (localScores[i] != null)
                        scores[i] = int.Parse(localScores[i]);
                }
            }
        }

        /// <summary>
        /// Same five-line parse into `scoresSurvival`.
        /// </summary>
        void LoadSurvivalScores5(Stream stream)
        {
            using (StreamReader reader = new StreamReader(stream))
            {
                string[] localScores = new string[5];
                for (int i = 0; i < localScores.Length; i++)
                {
                    localScores[i] = reader.ReadLine();
                }

                for (int i = 0; i < localScores.Length; i++)
                {
                    if (localScores[i] != null)
                        scoresSurvival[i] = int.Parse(localScores[i]);
                }
            }
        }

        /// <summary>
        /// Same five-line parse into `scores`.
        /// </summary>
        void LoadScores8(Stream stream)
        {
            using (StreamReader reader = new StreamReader(stream))
            {
                string[] localScores = new string[5];
                for (int i = 0; i < localScores.Length; i++)
                {
                    localScores[i] = reader.ReadLine();
                }

                for (int i = 0; i < localScores.Length; i++)
                {
                    if (localScores[i] != null)
                        scores[i] = int.Parse(localScores[i]);
                }
            }
        }

        /// <summary>
        /// Same five-line parse into `scoresSurvival`.
        /// </summary>
        void LoadSurvivalScores6(Stream stream)
        {
            using (StreamReader reader = new StreamReader(stream))
            {
                string[] localScores = new string[5];
                for (int i = 0; i < localScores.Length; i++)
                {
                    localScores[i] = reader.ReadLine();
                }

                for (int i = 0; i < localScores.Length; i++)
                {
                    if (localScores[i] != null)
                        scoresSurvival[i] = int.Parse(localScores[i]);
                }
            }
        }

        /// <summary>
        /// Same five-line parse into `scores`. Entries past the end of the stream stay as they
        /// were.
        /// </summary>
        void LoadScores9(Stream stream)
        {
            using (StreamReader reader = new StreamReader(stream))
            {
                string[] localScores = new string[5];
                for (int i = 0; i < localScores.Length; i++)
                {
                    localScores[i] = reader.ReadLine();
                }

                for (int i = 0; i < localScores.Length; i++)
                {
                    if (localScores[i] != null)
                        scores[i] = int.Parse(localScores[i]);
                }
            }
        }

        /// <summary>
        /// When the input storage device selector is cancelled, this sets the response to Force
        /// rather than leaving the cancel as it is. It is static and touches no game state.
        /// </summary>
        private static void inputStorage_DeviceSelectorCanceled(object sender, SaveDeviceEventArgs e)
        {
            e.Response = SaveDeviceEventResponse.Force;
        }

        /// <summary>
        /// Output-side counterpart: it also answers a cancelled selector with Force.
        /// </summary>
        private static void outputStorage_DeviceSelectorCanceled(object sender, SaveDeviceEventArgs e)
        {
            e.Response = SaveDeviceEventResponse.Force;
        }
    }
}
