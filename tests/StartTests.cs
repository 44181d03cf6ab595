/*
 * Drives the game through its unskipped intro. It checks that the frame animation runs while the
 * title flag holds and no music plays, and that past five seconds the theme song starts and the
 * title screen shows with Play selected.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;
using Xunit;

namespace Zombie_Hunters.Tests
{
    public class StartTests
    {
        [Fact]
        public void IntroShowsItsFramesThenTheTitleWithTheThemeSong()
        {
            using (GameDriver driver = new GameDriver(1, skipIntro: false))
            {
                Texture2D[] frames = driver.Get<Texture2D[]>("ricolatexs");
                Assert.Equal(44, frames.Length);
                // The first frame is drawn before Update picks one, from the texture loaded for it.
                Assert.Equal("Ricola\\1", driver.Get<Texture2D>("velvaniaTex").Name);
                var shown = new System.Collections.Generic.HashSet<Texture2D>();
                // Stepping one frame at a time records every texture the intro shows before time2
                // reaches 4.8, while the title flag must stay set throughout.
                while (driver.Get<float>("time2") < 4.8f)
                {
                    driver.Frames(1);
                    shown.Add(driver.Get<Texture2D>("velvaniaTex"));
                    Assert.True(driver.Get<bool>("titleScreen"));
                }
                // By then the intro has shown 43 distinct textures and rests on the last loaded
                // frame.
                Assert.Equal(43, shown.Count);
                Assert.Same(frames[43], driver.Get<Texture2D>("velvaniaTex"));
                Assert.NotEqual(MediaState.Playing, MediaPlayer.State);

                // Forty more frames carry time2 past five seconds, which the following asserts tie
                // to the theme starting.
                driver.Frames(40);
                Assert.True(driver.Get<float>("time2") > 5f);
                Assert.Equal(MediaState.Playing, MediaPlayer.State);
                Assert.Equal("Zombie Theme", MediaPlayer.Queue.ActiveSong.Name);
                Assert.Equal("title1", driver.Get<Texture2D>("titleTex").Name);
                Assert.Equal("Play", driver.Get<string>("titleSelection"));
            }
        }
    }
}
