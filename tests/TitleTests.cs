/*
 * Drives the game frame by frame through GameDriver, pressing pad buttons and moving sticks, then
 * reads the game's fields by name to check the title menu, the two controls pages, the high-score
 * tables and pause. Title and Cues report which screen texture is showing and which sound cues are
 * active, and Tap combines a one-frame press with a cue check. WriteScores puts score files where
 * the driver maps the game's save containers, and Positions snapshots everything that moves. Each
 * test builds its own driver with a pad count and disposes it at the end.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;
using Xunit;

namespace Zombie_Hunters.Tests
{
    /// <summary>The title menu, its controls and high-score screens, and pause.</summary>
    public class TitleTests
    {
        /// <summary>
        /// The texture name stands in for the current screen: menu entry k (counting from 0) shows
        /// "title" plus k+1, so High-Scores shows title4.
        /// </summary>
        static string Title(GameDriver driver)
        {
            return driver.Get<Texture2D>("titleTex").Name;
        }

        /// <summary>Names of the cues playing now (a cue started this frame is still listed).</summary>
        static List<string> Cues(GameDriver driver)
        {
            // The cue list is reached by field and property name, first the sound bank's
            // _audioengine and then that engine's ActiveCues.
            AudioEngine engine = GameDriver.Get<AudioEngine>(driver.Get<SoundBank>("soundBank"), "_audioengine");
            return GameDriver.Get<IEnumerable>(engine, "ActiveCues").Cast<Cue>().Select(c => c.Name).ToList();
        }

        /// <summary>Presses a button for one frame and returns the cues playing after it, then releases it.</summary>
        static List<string> Tap(GameDriver driver, int pad, Pad button)
        {
            driver.Button(pad, button, true);
            driver.Frames(1);
            // Cues are read after exactly one held frame, so the cue started by this press is
            // still listed.
            List<string> cues = Cues(driver);
            driver.Button(pad, button, false);
            // The release is followed by three frames so the game sees the button up and the next
            // Tap counts as a fresh press.
            driver.Frames(3);
            return cues;
        }

        [Fact]
        public void DownAndUpCycleTheMenuWithStickOrDpadOnAnyPadAndAOnExitCloses()
        {
            using (GameDriver driver = new GameDriver(4))
            {
                // Listed in menu order; the expected entry after i downward steps from Play is
                // order[i % 5].
                string[] order = { "Play", "Survival", "Controls", "High-Scores", "Exit" };
                for (int i = 1; i <= 5; i++)
                {
                    // For i = 1..5 the pad runs 1, 2, 3, 4, 1, so every pad steps the menu; odd
                    // pads use the d-pad and even pads the left stick.
                    int pad = (i - 1) % 4 + 1;
                    List<string> cues;
                    if (pad % 2 == 1)
                        cues = Tap(driver, pad, Pad.Down);
                    else
                    {
                        // A stick held down steps once.
                        driver.Axis(pad, Stick.LY, 32767);
                        driver.Frames(1);
                        cues = Cues(driver);
                        // The stick stays held for six frames in all, yet the assertions below
                        // expect a single step.
                        driver.Frames(5);
                        driver.Axis(pad, Stick.LY, 0);
                        driver.Frames(3);
                    }
                    // On i = 5 the selection wraps from Exit back to Play, so title1 shows.
                    Assert.Equal(order[i % 5], driver.Get<string>("titleSelection"));
                    Assert.Equal("title" + (i % 5 + 1), Title(driver));
                    Assert.Contains("move", cues);
                }
                // From Play, Up on pad 1 (i = 4) wraps to Exit, then each further Up climbs one
                // entry until i = 0 is back on Play.
                for (int i = 4; i >= 0; i--)
                {
                    Assert.Contains("move", Tap(driver, i % 4 + 1, Pad.Up));
                    Assert.Equal(order[i], driver.Get<string>("titleSelection"));
                    Assert.Equal("title" + (i + 1), Title(driver));
                }
                // A negative LY moves the selection up, the opposite sign of the downward stick
                // steps above; from Play it wraps to Exit.
                driver.Axis(3, Stick.LY, -32767);
                driver.Frames(3);
                driver.Axis(3, Stick.LY, 0);
                driver.Frames(3);
                Assert.Equal("Exit", driver.Get<string>("titleSelection"));
                Assert.Equal("title5", Title(driver));
                Assert.False(driver.Exited);
                // A on Exit ends the game, which the driver reports through Exited.
                driver.Press(3, Pad.A);
                Assert.True(driver.Exited);
            }
        }

        [Fact]
        public void ControlsFlipBetweenTwoPagesAndBReturnsToPlay()
        {
            using (GameDriver driver = new GameDriver(1))
            {
                // Two Downs from Play reach Controls.
                driver.Press(1, Pad.Down);
                driver.Press(1, Pad.Down);
                driver.Press(1, Pad.A);
                Assert.Equal("controls", Title(driver));
                // Down is ignored on the controls page.
                driver.Press(1, Pad.Down);
                Assert.Equal("controls", Title(driver));
                // Right and Left both toggle between the two pages, so two presses in either
                // direction return to the first.
                driver.Press(1, Pad.Right);
                Assert.Equal("controls2", Title(driver));
                driver.Press(1, Pad.Right);
                Assert.Equal("controls", Title(driver));
                driver.Press(1, Pad.Left);
                Assert.Equal("controls2", Title(driver));
                driver.Press(1, Pad.Left);
                Assert.Equal("controls", Title(driver));
                driver.Press(1, Pad.Right);
                // B is pressed on the second page and still returns to the title with Play
                // selected rather than Controls.
                driver.Press(1, Pad.B);
                Assert.Equal("title1", Title(driver));
                Assert.Equal("Play", driver.Get<string>("titleSelection"));
                driver.Press(1, Pad.Down);
                Assert.Equal("title2", Title(driver));
                driver.Press(1, Pad.Down);
                driver.Press(1, Pad.A);
                // Reopening Controls starts on the first page again.
                Assert.Equal("controls", Title(driver));
            }
        }

        /// <summary>
        /// Writes one score per line; the folder is created first because File.WriteAllLines throws
        /// when it is missing.
        /// </summary>
        static void WriteScores(GameDriver driver, string container, string file, params int[] scores)
        {
            string path = driver.SavePath(container, file);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllLines(path, scores.Select(s => s.ToString()));
        }

        [Fact]
        public void HighScoresReadTheStoryAndSurvivalTablesFromTheSaveDevice()
        {
            using (GameDriver driver = new GameDriver(1))
            {
                // Two Ups from Play wrap through Exit to High-Scores.
                driver.Press(1, Pad.Up);
                driver.Press(1, Pad.Up);
                driver.Press(1, Pad.A);
                Assert.Equal("highscores", Title(driver));
                // With no save files yet the story table is five zeros.
                Assert.Equal(new int[5], driver.Get<int[]>("scores"));

                // Both files are written after the screen is already open; the values asserted
                // after Right and Left show each page reads its own file when it is shown.
                WriteScores(driver, "TestContainer2", "MyFile2.txt", 900, 700, 500, 300, 100);
                WriteScores(driver, "TestContainer", "MyFile.txt", 5000, 4000, 3000, 2000, 1000);
                driver.Press(1, Pad.Right);
                Assert.Equal("highscoressurvival", Title(driver));
                Assert.True(driver.Get<bool>("survivalHighscores"));
                Assert.Equal(new[] { 900, 700, 500, 300, 100 }, driver.Get<int[]>("scoresSurvival"));
                driver.Press(1, Pad.Left);
                Assert.Equal("highscores", Title(driver));
                Assert.Equal(new[] { 5000, 4000, 3000, 2000, 1000 }, driver.Get<int[]>("scores"));

                driver.Press(1, Pad.Right);
                // B works from the survival page too and clears the highscores flag.
                driver.Press(1, Pad.B);
                Assert.Equal("title1", Title(driver));
                Assert.Equal("Play", driver.Get<string>("titleSelection"));
                Assert.False(driver.Get<bool>("highscores"));

                // New values written and the screen reopened must appear, so nothing from the
                // first visit is kept.
                WriteScores(driver, "TestContainer", "MyFile.txt", 50, 40, 30, 20, 10);
                driver.Press(1, Pad.Up);
                driver.Press(1, Pad.Up);
                driver.Press(1, Pad.A);
                Assert.Equal("highscores", Title(driver));
                Assert.Equal(new[] { 50, 40, 30, 20, 10 }, driver.Get<int[]>("scores"));
            }
        }

        static List<Player> Players(GameDriver driver)
        {
            return driver.Get<List<Player>>("players");
        }

        /// <summary>Where every player and zombie is, and the map offset.</summary>
        static List<Vector2> Positions(GameDriver driver)
        {
            // Order is players, then zombies, then the map offset; comparing whole lists fails on
            // any movement or any change in count.
            List<Vector2> all = Players(driver).Select(p => p.Position).ToList();
            all.AddRange(driver.Get<List<Zombie>>("zombies").Select(z => z.Position));
            all.Add(driver.Get<Vector2>("mapPosition"));
            return all;
        }

        [Fact]
        public void StartPausesAndResumesAndLtReturnsToTheTitleWithoutSaving()
        {
            using (GameDriver driver = new GameDriver(2))
            {
                // A on Play opens the player screen; these presses join both pads, and only the
                // resulting two players are checked.
                driver.Press(1, Pad.A);
                driver.Press(1, Pad.A);
                driver.Press(1, Pad.A);
                driver.Press(2, Pad.A);
                driver.Press(2, Pad.Right);
                driver.Press(2, Pad.A);
                Assert.Equal(2, Players(driver).Count);
                // Start shows the story screen and A dismisses it.
                driver.Press(1, Pad.Start);
                Assert.True(driver.Get<bool>("story"));
                driver.Press(1, Pad.A);
                Assert.False(driver.Get<bool>("story"));
                driver.Until(() => driver.Get<IList>("zombies").Count > 0, 5, "zombies");
                driver.Frames(30);

                // The stick is held right through the pause, so any update during pause would move
                // player one and break the equality below.
                driver.Axis(1, Stick.LX, 32767);
                driver.Press(1, Pad.Start);
                Assert.True(driver.Get<bool>("gamePaused"));
                Vector2 player = Players(driver)[0].Position;
                List<Vector2> still = Positions(driver);
                driver.Frames(30);
                Assert.Equal(still, Positions(driver));

                // Pad 2 resumes a pause started by pad 1; with the stick still held, player one
                // moves within ten frames.
                driver.Press(2, Pad.Start);
                Assert.False(driver.Get<bool>("gamePaused"));
                driver.Frames(10);
                Assert.NotEqual(player, Players(driver)[0].Position);
                driver.Axis(1, Stick.LX, 0);

                driver.Press(1, Pad.Start);
                Assert.True(driver.Get<bool>("gamePaused"));
                // LT is a trigger axis, so it is held for three frames and released rather than
                // tapped.
                driver.Axis(2, Stick.LT, 32767);
                driver.Frames(3);
                driver.Axis(2, Stick.LT, 0);
                driver.Frames(30);
                Assert.False(driver.Get<bool>("gamePaused"));
                // Quitting resets the whole session: no players or previous players, readiness and
                // choices cleared, every pad back to healer with its own texture, title music,
                // wave 1 and no score screen.
                Assert.True(driver.Get<bool>("titleScreen"));
                Assert.Equal("title1", Title(driver));
                Assert.Empty(Players(driver));
                Assert.Empty(driver.Get<List<Player>>("prevPlayers"));
                Assert.Equal(new bool[4], driver.Get<bool[]>("playersReady"));
                Assert.Equal(new bool[4], driver.Get<bool[]>("chosePlayer"));
                Assert.Equal(new[] { "healer", "healer", "healer", "healer" }, driver.Get<string[]>("playerType"));
                Assert.Equal(new[] { "playerheal", "p2playerheal", "p4playerheal", "p3playerheal" },
                    driver.Get<Texture2D[]>("playerTypeTex").Select(t => t.Name));
                Assert.Equal("Zombie Theme", MediaPlayer.Queue.ActiveSong.Name);
                Assert.Equal(1, driver.Get<int>("waveNum"));
                // Neither save file exists, so quitting from pause writes no score.
                Assert.False(File.Exists(driver.SavePath("TestContainer", "MyFile.txt")));
                Assert.False(File.Exists(driver.SavePath("TestContainer2", "MyFile2.txt")));
                Assert.False(driver.Get<bool>("showScore"));
                // The menu still works after the reset: A opens the player screen.
                driver.Press(1, Pad.A);
                Assert.True(driver.Get<bool>("playerScreen"));
            }
        }
    }
}
