/*
 * Checks trial-mode limits and survival play through the same GameDriver. ToTrialScreen starts a
 * one-player story game and sets the wave fields so wave 5 ends and the trial screen appears; the
 * first test uses it twice, once to leave with A and once to quit with LT. The survival test sets
 * Guide.IsTrialMode to false, plays with scripted stick input until the player dies, checks that
 * the spawn gap drops by three each time it changes, and follows the score into the survival save
 * file and the survival high-score page.
 */
using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;
using Xunit;

namespace Zombie_Hunters.Tests
{
    public class TrialSurvivalTests
    {
        /// <summary>Joins pad one as a healer in story mode, dismisses the story and lets wave 5 end.</summary>
        static GameDriver ToTrialScreen()
        {
            GameDriver driver = new GameDriver(1);
            driver.StartStory(new[] { 1 });

            // Bring the game to the end of wave 5 (boss already beaten); the wave ends by itself.
            driver.Set("waveNum", 5);
            driver.Set("numSpawned", 0);
            driver.Get<List<Zombie>>("zombies").Clear();
            driver.Until(() => driver.Get<bool>("trial"), 2, "the trial screen");
            // Ending wave 5 has already advanced the counter to 6 when the trial screen shows.
            Assert.Equal(6, driver.Get<int>("waveNum"));
            // The trial image sits at index 59 of allTextures.
            Assert.Equal("trial", driver.Get<Texture2D[]>("allTextures")[59].Name);
            // Index 9 of getStats is the score these tests compare, 500 at this point.
            Assert.Equal(500, driver.Get<List<Player>>("players")[0].getStats[9]);
            return driver;
        }

        [Fact]
        public void TrialRefusesSurvivalAndLocksStoryAfterWaveFive()
        {
            using (GameDriver driver = new GameDriver(1))
            {
                // A new driver starts in trial mode, where choosing Survival leaves survivalMode
                // off and stays on the title with the Survival entry highlighted.
                Assert.True(Guide.IsTrialMode);
                driver.Press(1, Pad.Down);
                driver.Press(1, Pad.A);
                Assert.Equal("Survival", driver.Get<string>("titleSelection"));
                Assert.False(driver.Get<bool>("survivalMode"));
                Assert.Equal("title2", driver.Get<Texture2D>("titleTex").Name);
            }

            using (GameDriver driver = ToTrialScreen())
            {
                // X asks for sign-in; nobody signs in and the marketplace is never shown.
                driver.Press(1, Pad.X);
                Assert.True(driver.Get<bool>("trial"));
                Assert.True(Guide.IsTrialMode);
                driver.Frames(30);
                // Thirty frames later the trial screen is still up, since no sign-in completes.
                Assert.True(driver.Get<bool>("trial"));

                // A leaves to the score screen with the player's score.
                driver.Press(1, Pad.A);
                Assert.False(driver.Get<bool>("trial"));
                Assert.True(driver.Get<bool>("showScore"));
                // tempPlay holds the players listed on the score screen.
                List<Player> shown = driver.Get<List<Player>>("tempPlay");
                Assert.Single(shown);
                Assert.Equal(500, shown[0].getStats[9]);
                // The story score is saved as the first line of the story file.
                Assert.Equal("500", driver.Saved("TestContainer", "MyFile.txt")[0]);
                Assert.False(driver.Exited);
            }

            using (GameDriver driver = ToTrialScreen())
            {
                // LT closes the game.
                driver.Axis(1, Stick.LT, 32767);
                driver.Frames(3);
                Assert.True(driver.Exited);
            }
        }

        [Fact]
        public void SurvivalJoinsArmedPlaysFasterBatchesAndSavesItsScores()
        {
            using (GameDriver driver = new GameDriver(1))
            {
                // Set on the static Guide, so later trial checks in this test see it off.
                Guide.IsTrialMode = false;
                driver.Press(1, Pad.Down);
                driver.Press(1, Pad.A);
                // Outside trial mode Survival goes straight to the player screen.
                Assert.True(driver.Get<bool>("survivalMode"));
                Assert.Equal("playerScreen", driver.Get<Texture2D>("titleTex").Name);

                driver.Press(1, Pad.A);
                List<Player> players = driver.Get<List<Player>>("players");
                Assert.Single(players);
                Player player = players[0];
                // A survival player joins with eight guns, every one at level 2.
                Assert.Equal(8, player.gList.Count);
                Assert.All(player.gList, g => Assert.Equal(2, g.lvl));

                driver.Press(1, Pad.Start);
                Assert.False(driver.Get<bool>("titleScreen"));
                // Start begins play and switches the music to zombiebattle.
                Assert.Equal("zombiebattle", MediaPlayer.Queue.ActiveSong.Name);

                // With the last gun: batches keep coming, ever faster; no wave end, no shop (X), pools pinned.
                driver.Press(1, Pad.LB);
                List<int> gaps = new List<int>();
                // Runs for at most 90 * 60 frames and stops early once the players list is empty.
                for (int f = 0; f < 90 * 60 && driver.Get<List<Player>>("players").Count > 0; f++)
                {
                    // Strafe round the nearest zombie while shooting it, until the gap shrinks again.
                    Vector2 aim = Vector2.Zero;
                    // A target is chosen only while fewer than two gap values are recorded; after
                    // that aim stays zero, so the player stops shooting and stands still until the
                    // zombies kill him.
                    foreach (Zombie z in driver.Get<List<Zombie>>("zombies"))
                        if (gaps.Count < 2 && (aim == Vector2.Zero || (z.Position - player.Position).Length() < aim.Length()))
                            aim = z.Position - player.Position;
                    if (aim != Vector2.Zero)
                        aim.Normalize();
                    driver.Axis(1, Stick.RT, (short)(gaps.Count < 2 ? 32767 : 0));
                    driver.Axis(1, Stick.RX, (short)(aim.X * 32000));
                    driver.Axis(1, Stick.RY, (short)(aim.Y * 32000));
                    // The left stick gets the aim direction turned a quarter turn, (Y, -X), so the
                    // player moves across the line to the zombie rather than toward it.
                    driver.Axis(1, Stick.LX, (short)(aim.Y * 32000));
                    driver.Axis(1, Stick.LY, (short)(-aim.X * 32000));
                    // X is held for the first three frames of every sixty, and the shop must never
                    // open.
                    driver.Button(1, Pad.X, f % 60 < 3);
                    driver.Frames(1);
                    int gap = driver.Get<int>("spawnNum");
                    // Only changes of spawnNum are kept, so gaps lists each distinct value once.
                    if (gaps.Count == 0 || gaps[gaps.Count - 1] != gap)
                        gaps.Add(gap);
                    Assert.True(driver.Get<bool>("waveGoing"));
                    Assert.False(GameDriver.Get<bool>(player, "upgradeMenu"));
                    // Index 2 of getStats stays pinned at 999 throughout.
                    Assert.Equal(999, player.getStats[2]);
                }
                Assert.Empty(driver.Get<List<Player>>("players"));
                driver.Frames(5);
                Assert.True(gaps.Count >= 2, "spawn gap never shrank: " + string.Join(",", gaps));
                for (int i = 1; i < gaps.Count; i++)
                    Assert.Equal(gaps[i - 1] - 3, gaps[i]);

                // Everyone is dead: the score goes into the survival table.
                int score = player.getStats[9];
                Assert.True(score > 0);
                Assert.True(driver.Get<bool>("showScore"));
                driver.Frames(10);
                // Ten frames after death the score is the first line of the survival file.
                Assert.Equal(score.ToString(), driver.Saved("TestContainer2", "MyFile2.txt")[0]);

                // Back on the title, the high-score screen's survival page shows it.
                driver.Until(() => driver.Get<bool>("titleScreen") && !driver.Get<bool>("showScore"), 9, "the title");
                // Three Downs from Play reach High-Scores, A opens it and Right turns to the
                // survival page, whose top entry is the new score.
                for (int i = 0; i < 3; i++)
                    driver.Press(1, Pad.Down);
                driver.Press(1, Pad.A);
                driver.Press(1, Pad.Right);
                Assert.True(driver.Get<bool>("survivalHighscores"));
                Assert.Equal(score, driver.Get<int[]>("scoresSurvival")[0]);
            }
        }
    }
}
