using System;
using System.Collections;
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

        static int PadOf(object player) { return (int)F<PlayerIndex>(player, "index") + 1; }

        static string Song() { return MediaPlayer.Queue.ActiveSong.Name; }

        /// <summary>Pushes a stick of the pad towards a screen direction (SDL's Y points down, as the screen's does).</summary>
        static void Push(GameDriver d, int pad, Stick x, Stick y, Vector2 dir)
        {
            if (dir != Vector2.Zero)
                dir.Normalize();
            d.Axis(pad, x, (short)(dir.X * 30000));
            d.Axis(pad, y, (short)(dir.Y * 30000));
        }

        static object Nearest(IList sprites, Vector2 from)
        {
            object best = null;
            foreach (object s in sprites)
                if (best == null || Vector2.Distance(Center(s), from) < Vector2.Distance(Center(best), from))
                    best = s;
            return best;
        }

        /// <summary>
        /// Plays as the players would: each pad aims its right stick at the nearest zombie and holds
        /// the right trigger, and (if asked) walks its left stick to the nearest pickup.
        /// </summary>
        static void Fight(GameDriver d, Func<bool> done, double seconds, string what, bool fetchPickups = false)
        {
            for (int f = 0; f < seconds * 60 && !done(); f++)
            {
                foreach (object p in L(d, "players"))
                {
                    object z = Nearest(L(d, "zombies"), Center(p));
                    Push(d, PadOf(p), Stick.RX, Stick.RY, z == null ? Vector2.Zero : Center(z) - Center(p));
                    d.Axis(PadOf(p), Stick.RT, (short)(z == null ? 0 : 32767));
                    object m = fetchPickups ? Nearest(L(d, "pickUps"), Center(p)) : null;
                    Push(d, PadOf(p), Stick.LX, Stick.LY, m == null ? Vector2.Zero : Center(m) - Center(p));
                }
                d.Frames(1);
            }
            for (int pad = 1; pad <= 4; pad++)
                foreach (object p in L(d, "players"))
                    if (PadOf(p) == pad)
                    {
                        d.Axis(pad, Stick.RT, 0);
                        Push(d, pad, Stick.LX, Stick.LY, Vector2.Zero);
                    }
            d.Frames(2);
            Assert.True(done(), "timed out waiting for " + what);
        }

        /// <summary>From the title: Play, every pad joins and confirms its default healer, Start, then A past the story.</summary>
        static void StartStory(GameDriver d, int pads)
        {
            d.Press(1, Pad.A);
            for (int pad = 1; pad <= pads; pad++)
            {
                d.Press(pad, Pad.A);
                d.Press(pad, Pad.A);
            }
            d.Press(1, Pad.Start);
            d.Press(1, Pad.A);
            Assert.False(d.Get<bool>("story"));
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
    }
}
