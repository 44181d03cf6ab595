using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Xunit;

namespace Zombie_Hunters.Tests
{
    /// <summary>Death, revival at wave end, the game-over screen and the saved high scores.</summary>
    public class GameOverTests
    {
        static GameDriver Game(int pads)
        {
            // Draw is the slow part under software GL; it runs every 6th update with their time.
            return new GameDriver(pads) { UpdatesPerDraw = 6 };
        }

        /// <summary>The first pad opens Play; each pad joins (warrior where asked) and confirms; Start, then A past the story.</summary>
        static void StartStory(GameDriver d, int[] pads, params int[] warriors)
        {
            d.StartStory(pads, pads.Select(p => warriors.Contains(p) ? 1 : 0).ToArray());
        }

        static List<Player> Players(GameDriver d)
        {
            return d.Get<List<Player>>("players");
        }

        static string[] Pads(IEnumerable<Player> players)
        {
            return players.Select(p => p.padNum.ToString()).ToArray();
        }

        /// <summary>Waits until wave 1's four zombies are out, then (if asked) sets the wave number, and waits for the wave's end.</summary>
        static void ClearWaveOne(GameDriver d, int waveNum = 0)
        {
            d.Until(() => d.Get<int>("numSpawned") <= 0, 5, "wave 1 to spawn");
            if (waveNum > 0)
                d.Set("waveNum", waveNum);
            d.Until(() => !d.Get<bool>("waveGoing") || d.Get<bool>("end") || d.Get<bool>("trial"), 15, "wave 1 to end");
        }

        /// <summary>Waits for the asynchronous save, then checks the story table's file.</summary>
        static void AssertSaved(GameDriver d, params int[] expected)
        {
            Assert.Equal(expected, d.Saved("TestContainer", "MyFile.txt").Select(int.Parse));
        }

        [Fact]
        public void LonePlayerOnPadFourDiesItsScoreIsShownSavedInOrderAndReadBack()
        {
            string saveRoot;
            using (GameDriver d = Game(4))
            {
                saveRoot = d.SaveRoot;
                string path = d.SavePath("TestContainer", "MyFile.txt");
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllLines(path, new[] { "500", "300", "50", "20", "10" });

                StartStory(d, new[] { 4 }, 4);
                ClearWaveOne(d);
                Player p4 = Players(d).Single();
                Assert.Equal(PlayerIndex.Four, p4.padNum);
                Assert.Equal(1, p4.getStats[0]);
                Assert.Equal(100, p4.getStats[9]);

                d.Press(4, Pad.Back);
                Assert.True(d.Get<bool>("waveGoing"));
                d.Until(() => d.Get<bool>("showScore"), 20, "the game-over screen");
                Assert.Same(p4, d.Get<List<Player>>("tempPlay").Single());
                AssertSaved(d, 500, 300, 100, 50, 20);

                d.Until(() => d.Get<bool>("titleScreen"), 8, "the title after 7 s");
                Assert.False(d.Get<bool>("showScore"));
                Assert.Empty(d.Get<List<Player>>("tempPlay"));
                Assert.Empty(d.Get<List<Player>>("prevPlayers"));
            }
            // A new game run on the same save device reads the table back on its high-score screen.
            using (GameDriver d = Game(4))
            {
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", saveRoot);
                Assert.Equal(new int[5], d.Get<int[]>("scores"));
                for (int i = 0; i < 3; i++)
                    d.Press(4, Pad.Down);
                d.Press(4, Pad.A);
                Assert.True(d.Get<bool>("highscores"));
                Assert.Equal(new[] { 500, 300, 100, 50, 20 }, d.Get<int[]>("scores"));
            }
        }

        /// <summary>The game-over list is sorted by pad whichever of the two dies first; (1, 2) has pad Two die before One.</summary>
        [Theory]
        [InlineData(2, 3)]
        [InlineData(1, 2)]
        public void TwoPlayersBothDieAndBothScoresEnterTheTable(int first, int second)
        {
            using (GameDriver d = Game(3))
            {
                string[] order = { ((PlayerIndex)(first - 1)).ToString(), ((PlayerIndex)(second - 1)).ToString() };
                StartStory(d, new[] { first, second }, first, second);
                ClearWaveOne(d);
                Assert.Equal(order, Pads(d.Get<List<Player>>("prevPlayers")));
                // The first pad buys Max Health (+30 to its score and one more health).
                d.Press(first, Pad.X);
                d.Frames(30);
                for (int i = 0; i < 3; i++)
                    d.Press(first, Pad.Down);
                d.Press(first, Pad.A);
                d.Press(first, Pad.A);
                d.Press(first, Pad.B);
                d.Press(first, Pad.B);
                d.Frames(30);
                Player p1 = Players(d)[0], p2 = Players(d)[1];
                Assert.Equal(130, p1.getStats[9]);
                Assert.Equal(100, p2.getStats[9]);
                p2.getStats[0] = 1;                          // so the second pad dies first

                d.Press(first, Pad.Back);
                Assert.True(d.Get<bool>("waveGoing"));
                d.Until(() => d.Get<bool>("showScore"), 25, "the game-over screen");
                Assert.Equal(order, Pads(d.Get<List<Player>>("tempPlay")));
                AssertSaved(d, 130, 100, 0, 0, 0);
            }
        }
    

        [Fact]
        public void OfTwoPlayersPadThreeDiesTheSurvivorAndWorldKeepTheirPlacesAndPadThreeComesBackAtWaveEnd()
        {
            using (GameDriver d = Game(3))
            {
                Guide.IsTrialMode = false;
                StartStory(d, new[] { 1, 3 }, 3);
                // Wave 40's reward (2000 to spend) lets pad One buy health to outlast wave 41.
                ClearWaveOne(d, 40);
                Player p1 = Players(d)[0], p3 = Players(d)[1];
                Assert.Equal(new[] { "One", "Three" }, Pads(Players(d)));
                d.Press(1, Pad.X);
                d.Frames(30);
                for (int i = 0; i < 4; i++)
                    d.Press(1, Pad.Down);
                d.Press(1, Pad.A);
                d.Press(1, Pad.A); // Energy: Health refill
                d.Press(1, Pad.B);
                for (int i = 0; i < 3; i++)
                    d.Press(1, Pad.Down);
                d.Press(1, Pad.A);
                for (int i = 0; i < 8; i++)
                    d.Press(1, Pad.A); // Upgrade Stats: Max Health
                d.Press(1, Pad.B);
                d.Press(1, Pad.B);
                d.Frames(30);
                Assert.Equal(18, p1.getStats[0]);

                // Pad One walks to the lower right; the map stops near its lower right edge.
                d.Axis(1, Stick.LX, 32767);
                d.Axis(1, Stick.LY, 32767);
                d.Until(() => p1.Position.X > 800 && p1.Position.Y > 560, 15, "pad One at the lower right");
                d.Axis(1, Stick.LX, 0);
                d.Axis(1, Stick.LY, 0);

                d.Set("waveNum", 1);
                d.Press(1, Pad.Back);
                Assert.True(d.Get<bool>("waveGoing"));
                Dictionary<Zombie, Vector2> before = null;
                for (int f = 0; Players(d).Count == 2; f++)
                {
                    Assert.True(f < 60 * 20, "timed out waiting for pad Three to die");
                    before = d.Get<List<Zombie>>("zombies").ToDictionary(z => z, z => z.Position - p1.Position);
                    d.Frames(1);
                }
                // Re-centring on pad One overshoots the map's edges; it is clamped back to them and
                // everything keeps its place relative to pad One (moved at most a frame's worth).
                Assert.Same(p1, Players(d).Single());
                Assert.Equal(new Vector2(500, 700), d.Get<Vector2>("mapPosition"));
                List<Zombie> kept = d.Get<List<Zombie>>("zombies").Where(before.ContainsKey).ToList();
                Assert.NotEmpty(kept);
                foreach (Zombie z in kept)
                    Assert.InRange(Vector2.Distance(z.Position - p1.Position, before[z]), 0, 20);

                // Pad One stands and fires at the nearest of the zombies circling it.
                d.Axis(1, Stick.RT, 32767);
                for (int k = 0; d.Get<bool>("waveGoing"); k++)
                {
                    List<Zombie> zombies = d.Get<List<Zombie>>("zombies");
                    Assert.True(k < 60 * 40, "timed out waiting for wave 2 to end: health " + p1.getStats[0] + ", zombies at "
                        + string.Join(" ", zombies.Select(z => z.Center - p1.Center)));
                    Zombie nearest = (Zombie)StoryTests.Nearest(zombies, p1.Center);
                    d.Push(1, Stick.RX, Stick.RY, nearest == null ? Vector2.Zero : nearest.Center - p1.Center);
                    d.Frames(1);
                }
                d.Axis(1, Stick.RT, 0);
                Assert.Equal(new[] { "One", "Three" }, Pads(Players(d)));
                Assert.Same(p3, Players(d)[1]);
                Assert.Equal(p3.getStats[1], p3.getStats[0]);
            }
        }
    

        [Fact]
        public void LtOnTheEndScreenAndAOnTheTrialScreenPutBothPlayersOnTheGameOverScreen()
        {
            using (GameDriver d = Game(3))
            {
                Guide.IsTrialMode = false;
                StartStory(d, new[] { 2, 3 });
                ClearWaveOne(d, 15);
                Assert.True(d.Get<bool>("end"));
                d.Axis(3, Stick.LT, 32767);
                d.Frames(3);
                d.Axis(3, Stick.LT, 0);
                d.Until(() => d.Get<bool>("showScore"), 2, "the game-over screen");
                Assert.Equal(new[] { "Two", "Three" }, Pads(d.Get<List<Player>>("tempPlay")));
                Assert.Empty(Players(d));
            }
            using (GameDriver d = Game(3))
            {
                StartStory(d, new[] { 2, 3 });
                ClearWaveOne(d, 5);
                Assert.True(d.Get<bool>("trial"));
                d.Press(2, Pad.A);
                d.Until(() => d.Get<bool>("showScore"), 2, "the game-over screen");
                Assert.Equal(new[] { "Two", "Three" }, Pads(d.Get<List<Player>>("tempPlay")));
                Assert.Empty(Players(d));
            }
        }

        [Fact]
        public void BackToTheTitleForgetsConfirmedPlayersAndPadsFourTwoThreeAllStart()
        {
            using (GameDriver d = Game(4))
            {
                d.Press(4, Pad.A);
                d.Press(4, Pad.A);
                d.Press(4, Pad.A);
                Assert.Single(Players(d));
                d.Press(1, Pad.B); // an unjoined pad sends everyone back to the title
                Assert.False(d.Get<bool>("playerScreen"));
                Assert.Empty(Players(d));
                Assert.Empty(d.Get<List<Player>>("prevPlayers"));

                StartStory(d, new[] { 4, 2, 3 });
                Assert.Equal(new[] { "Two", "Three", "Four" }, Pads(Players(d)));
                Assert.Equal(new[] { "Four", "Two", "Three" }, Pads(d.Get<List<Player>>("prevPlayers")));
            }
        }
    }
}
