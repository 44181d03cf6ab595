using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;
using Xunit;

namespace Zombie_Hunters.Tests
{
    /// <summary>Story mode through the real game: joining, waves, bosses and the end screen.</summary>
    public class StoryTests
    {
        static T F<T>(object o, string field) { return GameDriver.Get<T>(o, field); }

        static IList L(GameDriver d, string field) { return d.Get<IList>(field); }

        static Vector2 Center(object sprite) { return (Vector2)sprite.GetType().GetProperty("Center").GetValue(sprite); }

        static int[] Stats(object player) { return F<int[]>(player, "stats"); }

        static int Health(GameDriver d)
        {
            int sum = 0;
            foreach (object p in L(d, "players"))
                sum += Stats(p)[0];
            return sum;
        }

        static int Pay(GameDriver d)
        {
            int sum = 0;
            foreach (object p in L(d, "players"))
                sum += Stats(p)[8];
            return sum;
        }

        static int PadOf(object player) { return (int)F<PlayerIndex>(player, "index") + 1; }

        static string Song() { return MediaPlayer.Queue.ActiveSong.Name; }

        internal static object Nearest(IList sprites, Vector2 from)
        {
            object best = null;
            foreach (object s in sprites)
                if (best == null || Vector2.Distance(Center(s), from) < Vector2.Distance(Center(best), from))
                    best = s;
            return best;
        }

        /// <summary>
        /// Plays as the players would: each pad aims its right stick at the nearest zombie and holds
        /// the right trigger, backs away from a zombie that comes close, and (if given) walks its
        /// left stick to the pickup.
        /// </summary>
        static void Fight(GameDriver d, Func<bool> done, double seconds, string what, object pickup = null, Action step = null)
        {
            for (int f = 0; f < seconds * 60 && !done(); f++)
            {
                foreach (object p in L(d, "players"))
                {
                    object z = Nearest(L(d, "zombies"), Center(p));
                    d.Push(PadOf(p), Stick.RX, Stick.RY, z == null ? Vector2.Zero : Center(z) - Center(p));
                    d.Axis(PadOf(p), Stick.RT, (short)(z == null ? 0 : 32767));
                    Vector2 walk = pickup == null ? Vector2.Zero : Center(pickup) - Center(p);
                    if (pickup == null && z != null && Vector2.Distance(Center(z), Center(p)) < 150)
                        walk = Center(p) - Center(z);
                    if (z != null && z.GetType().Name.StartsWith("Boss"))
                    {
                        // Against a boss each player circles it, backing off when it comes near.
                        Vector2 away = Center(p) - Center(z);
                        walk = new Vector2(-away.Y, away.X) * (PadOf(p) % 2 == 0 ? 1 : -1) + away * (away.Length() < 350 ? 1 : -0.2f);
                    }
                    d.Push(PadOf(p), Stick.LX, Stick.LY, walk);
                }
                d.Frames(1);
                if (step != null)
                    step();
            }
            foreach (object p in L(d, "prevPlayers"))
            {
                d.Axis(PadOf(p), Stick.RT, 0);
                d.Push(PadOf(p), Stick.LX, Stick.LY, Vector2.Zero);
            }
            d.Frames(2);
            Assert.True(done(), "timed out waiting for " + what + ": " + State(d));
        }

        static string State(GameDriver d)
        {
            string s = "wave " + d.Get<int>("waveNum") + " map " + d.Get<Vector2>("mapPosition") + " players";
            foreach (object p in L(d, "players"))
                s += " " + PadOf(p) + "@" + F<Vector2>(p, "position") + " hp " + Stats(p)[0];
            foreach (object z in L(d, "zombies"))
                s += " " + z.GetType().Name + "@" + F<Vector2>(z, "position") + " hp " + F<int>(z, "Health");
            return s;
        }

        /// <summary>From the title: Play, every pad joins, steps Right to its class (0: the default healer) and confirms, Start, then A past the story.</summary>
        static void StartStory(GameDriver d, int pads, int rights = 0)
        {
            d.StartStory(Enumerable.Range(1, pads).ToArray(), Enumerable.Repeat(rights, pads).ToArray());
        }

        [Fact]
        public void PadsJoinChooseClassesStepBackAndStartTheStory()
        {
            using (GameDriver d = new GameDriver(2))
            {
                d.Press(1, Pad.A);
                Assert.True(d.Get<bool>("playerScreen"));
                string[] type = d.Get<string[]>("playerType");
                bool[] ready = d.Get<bool[]>("playersReady"), chose = d.Get<bool[]>("chosePlayer");

                d.Press(2, Pad.A);
                Assert.True(ready[1]);
                foreach (string next in new[] { "warrior", "perfectionist", "destroyer", "energizer", "healer" })
                {
                    d.Press(2, Pad.Right);
                    Assert.Equal(next, type[1]);
                }
                foreach (string next in new[] { "energizer", "destroyer" })
                {
                    d.Press(2, Pad.Left);
                    Assert.Equal(next, type[1]);
                }
                d.Press(2, Pad.A);
                Assert.True(chose[1]);
                d.Press(2, Pad.B);
                Assert.False(chose[1]);
                Assert.Empty(L(d, "players"));
                d.Press(2, Pad.B);
                Assert.False(ready[1]);
                d.Press(2, Pad.A);
                d.Press(2, Pad.A);

                d.Press(1, Pad.A);
                d.Press(1, Pad.Left);
                Assert.Equal("energizer", type[0]);
                d.Press(1, Pad.Left);
                Assert.Equal("destroyer", type[0]);
                d.Press(1, Pad.A);
                Assert.True(chose[0]);
                Assert.True(d.Get<bool>("playerScreen"));

                d.Press(2, Pad.Start);
                IList players = L(d, "players");
                Assert.Equal(2, players.Count);
                Assert.Equal(new[] { 1, 2 }, new[] { PadOf(players[0]), PadOf(players[1]) });
                Assert.Equal("SwordPersonDestroyer", F<Texture2D>(players[0], "texture").Name);
                Assert.Equal("p2SwordPersonDestroyer", F<Texture2D>(players[1], "texture").Name);
                Assert.True(d.Get<bool>("story"));
                Assert.False(d.Get<bool>("titleScreen"));
                Assert.Equal("ZombieStory", Song());

                d.Press(2, Pad.A);
                Assert.False(d.Get<bool>("story"));
                Assert.Equal("zombiebattle", Song());
                Assert.Equal(1, d.Get<int>("waveNum"));
            }
        }

        [Fact]
        public void AWaveSpawnsAtTheCornersIsFoughtPaysAndLeadsToABiggerWave()
        {
            // Four players, so that the hunt for a pickup (one kill in four drops one) is not
            // lost to the zombies that two players cannot shoot down before they reach them.
            using (GameDriver d = new GameDriver(4))
            {
                StartStory(d, 4);
                IList players = L(d, "players"), zombies = L(d, "zombies");
                d.Until(() => zombies.Count > 0, 5, "the first batch");
                Vector2 map = d.Get<Vector2>("mapPosition");
                Assert.Equal(4, zombies.Count);
                foreach (Vector2 corner in new[] { new Vector2(1300, 1300), new Vector2(1300, 200), new Vector2(200, 200), new Vector2(200, 1300) })
                    Assert.Contains(zombies.Cast<object>(), z => Vector2.Distance(F<Vector2>(z, "position") + map, corner) < 10);

                // The left stick walks the player and scrolls the map.
                d.Axis(1, Stick.LX, 30000);
                d.Frames(20);
                d.Axis(1, Stick.LX, 0);
                Assert.True(d.Get<Vector2>("mapPosition").X > map.X);

                // Standing still, the zombies come to the players and cost health.
                int[] s1 = Stats(players[0]), s2 = Stats(players[1]);
                d.Until(() => s1[0] + s2[0] < 20, 20, "a zombie to reach a player");

                Fight(d, () => zombies.Count == 0 && !d.Get<bool>("waveGoing"), 40, "the first wave to be cleared");
                // Each player gets the wave reward: 100 score and 50 pay.
                Assert.True(s1[9] >= 100 && s2[9] >= 100, "the wave reward score");
                Assert.True(s1[8] >= 250 && s2[8] >= 250, "the wave reward pay");
                Assert.Equal(2, d.Get<int>("waveNum"));
                Assert.False(d.Get<bool>("showScore"));

                d.Press(2, Pad.Back);
                Assert.True(d.Get<bool>("waveGoing"));
                Assert.Equal(15, d.Get<int>("numSpawned") + zombies.Count);

                // A kill sometimes drops a pickup; a player walks over it before it expires.
                int score = s1[9] + s2[9], pay = s1[8] + s2[8];
                // A kill pays its shooter 15 and scores 75.
                // If a wave ends first, Back starts the next one.
                bool back = false;
                Func<object> fresh = () => L(d, "pickUps").Cast<object>().FirstOrDefault(x => F<float>(x, "time") < 1);
                Fight(d, () => s1[9] + s2[9] >= score + 75 && s1[8] + s2[8] >= pay + 15 && fresh() != null, 60, "a kill's pay and score, and a pickup",
                    step: () => d.Button(1, Pad.Back, back = !back && !d.Get<bool>("waveGoing")));
                d.Button(1, Pad.Back, false);
                // A pickup just dropped, so that the players have most of its ten seconds to reach it.
                object m = fresh();
                pay = Pay(d);
                Fight(d, () => !L(d, "pickUps").Contains(m), 10, "the pickup to be taken", pickup: m);
                Assert.False(F<bool>(m, "timeAbove"), "taken, not expired");
                if (F<string>(m, "str") == "money")
                    Assert.True(Pay(d) >= pay + 100);
            }
        }

        /// <summary>
        /// Checks that the boss of the current wave spawns alone, walks, turns and fires, and that
        /// one of its bullets costs a player health; if asked, fights it until its death ends the wave.
        /// </summary>
        static void FightBoss(GameDriver d, int wave, string boss, bool kill)
        {
            d.Until(() => L(d, "zombies").Count > 0, 5, boss);
            object b = L(d, "zombies")[0];
            Assert.Equal(boss, b.GetType().Name);
            Assert.Single(L(d, "zombies"));

            // While they fight it, it walks on the map, turns, and a bullet of it (not a touch)
            // costs a player health.
            Vector2 from = F<Vector2>(b, "position") + d.Get<Vector2>("mapPosition");
            float facing = F<float>(b, "rotation");
            bool walked = false, turned = false, shot = false;
            int health = Health(d);
            // Until then it keeps its full health, so that the players' fire cannot end it first.
            FieldInfo bossHealth = typeof(Zombie).GetField("Health", BindingFlags.Instance | BindingFlags.NonPublic);
            object full = bossHealth.GetValue(b);
            Fight(d, () => walked && turned && shot, 150, boss + " to walk, turn and hit", step: () =>
            {
                bossHealth.SetValue(b, full);
                bool touching = false;
                foreach (object p in L(d, "players"))
                    touching |= Vector2.Distance(Center(p), Center(b)) < 40;
                shot |= !touching && Health(d) < health;
                health = Health(d);
                walked |= F<Vector2>(b, "position") + d.Get<Vector2>("mapPosition") != from;
                turned |= F<float>(b, "rotation") != facing;
            });
            if (kill)
            {
                // LB takes each player's last gun, the bought one if there is one.
                foreach (object p in L(d, "prevPlayers"))
                    d.Press(PadOf(p), Pad.LB);
                Fight(d, () => L(d, "zombies").Count == 0 && !d.Get<bool>("waveGoing"), 150, boss + "'s death");
            }
            Assert.Equal(kill ? wave + 1 : wave, d.Get<int>("waveNum"));
        }

        [Fact]
        public void TheWaveFiveBossSpawnsAloneFiresAndItsDeathEndsTheWave()
        {
            using (GameDriver d = new GameDriver(3))
            {
                Guide.IsTrialMode = false;
                StartStory(d, 3);
                d.Set("waveNum", 5);
                FightBoss(d, 5, "Boss1", true);
            }
        }

        /// <summary>
        /// Wave 1 is fought with its reward counted as wave 200's (10000 pay each); then each pad opens
        /// the shop, buys the Aura Gun (a perfectionist's comes at level 2), Max Health and Max AE,
        /// and the wave number is set to the boss's wave for Back to start.
        /// </summary>
        static void Arm(GameDriver d, int pads, int wave)
        {
            d.Until(() => d.Get<int>("numSpawned") <= 0, 10, "wave 1's zombies");
            d.Set("waveNum", 200);
            Fight(d, () => !d.Get<bool>("waveGoing"), 40, "the end of wave 1");
            d.Set("waveNum", wave);
            for (int pad = 1; pad <= pads; pad++)
            {
                object p = L(d, "players")[pad - 1];
                d.Press(pad, Pad.X);
                d.Until(() => F<Rectangle>(p, "rect").Height == 220, 2, "the shop");
                d.Press(pad, Pad.A);                                  // New Techniques
                d.Press(pad, Pad.Down);
                d.Press(pad, Pad.Down);
                d.Press(pad, Pad.A);                                  // Aura Gun, 1200
                d.Press(pad, Pad.B);
                for (int i = 0; i < 3; i++)
                    d.Press(pad, Pad.Down);
                d.Press(pad, Pad.A);                                  // Upgrade Stats
                for (int i = 0; i < 10; i++)
                    d.Press(pad, Pad.A);                              // Max Health, 250 each
                d.Press(pad, Pad.Down);
                d.Press(pad, Pad.Down);
                for (int i = 0; i < 30; i++)
                    d.Press(pad, Pad.A);                              // Max AE, 125 each
                d.Press(pad, Pad.B);
                d.Press(pad, Pad.B);
                d.Until(() => F<Rectangle>(p, "rect").Height == 100, 2, "the shop to close");
                IList gun = F<IList>(p, "gun");
                Assert.Equal("Aura_Gun", gun[1].GetType().Name);
                Assert.Equal(2, F<int>(gun[1], "level"));
                Assert.Equal(new[] { 15, 350 }, new[] { Stats(p)[1], Stats(p)[5] });
            }
        }

        [Theory]
        [InlineData(10, "Boss2")]
        [InlineData(15, "Boss3")]
        public void TheLaterBossesHeadForTheNearestPlayerFireAndDieToBoughtGunsAndWaveFifteenEnds(int wave, string boss)
        {
            using (GameDriver d = new GameDriver(3))
            {
                Guide.IsTrialMode = false;
                StartStory(d, 3, 2);
                Arm(d, 3, wave);
                d.Press(1, Pad.Back);
                // Pad 1 walks right, towards the boss's corner, pad 2 up-left, away from it, and
                // pad 3 stays in the middle, so the list holds nearest, farthest, middle.
                d.Axis(1, Stick.LX, 30000);
                d.Axis(2, Stick.LX, -30000);
                d.Axis(2, Stick.LY, -30000);
                d.Until(() => L(d, "zombies").Count > 0, 5, boss);
                d.Frames(40);
                d.Axis(1, Stick.LX, 0);
                d.Axis(2, Stick.LX, 0);
                d.Axis(2, Stick.LY, 0);
                object b = L(d, "zombies")[0];
                Vector2 at = F<Vector2>(b, "position");
                object nearest = L(d, "players").Cast<object>().OrderBy(p => Vector2.Distance(F<Vector2>(p, "position"), at)).First();
                Vector2 to = F<Vector2>(nearest, "position") - at;
                float heading = F<float>(b, "tankOrientation");
                Assert.Equal(1, PadOf(nearest));
                Assert.True(Math.Abs(MathHelper.WrapAngle(heading - (float)Math.Atan2(to.Y, to.X))) < 0.2f, boss + " heads for the nearest player");
                FightBoss(d, wave, boss, true);
                if (wave == 15)
                {
                    // Clearing wave 15 shows the end screen, which waits for A to go on playing.
                    Assert.True(d.Get<bool>("end"));
                    Assert.Equal("ZombieStory", Song());
                    d.Frames(30);
                    Assert.True(d.Get<bool>("end"));
                    d.Press(2, Pad.A);
                    Assert.False(d.Get<bool>("end"));
                    Assert.Equal("zombiebattle", Song());
                    d.Press(1, Pad.Back);
                    d.Until(() => L(d, "zombies").Count > 0, 5, "wave 16");
                }
            }
        }
    }
}