/*
 * Plays the upgrade shop and the class specials in the running game, reading Game1's and each
 * player's private fields by reflection through GameDriver. Each test starts from the title with
 * Story and clears wave 1 with ClearFirstWave, so the players hold a known amount of experience.
 * It then opens a pad's panel with Open, walks the lists with Enter and B, and checks the stats
 * array after each purchase. The panel grows from a height of 100 to 220 over a few frames and
 * shrinks back when it closes, so tests wait on that height before Back starts wave 2.
 */
using System;
using System.Collections;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Xunit;

namespace Zombie_Hunters.Tests
{
    /// <summary>The upgrade shop, gun switching, turrets and class specials (Player.cs), played through Game1.</summary>
    public class ShopTests
    {
        /// <summary>
        /// Rows of the main list, top to bottom; Enter counts rows in this order, and Up from row 0
        /// wraps to Back at row 7.
        /// </summary>
        static readonly string[] MainList = { "New Techniques", "Secret Techniques", "Upgrade Techniques", "Upgrade Stats",
            "Energy", "Forget Techniques", "Forget Secret Techniques", "Back" };

        /// <summary>Play from the title: each pad joins, steps Right to its class (0 healer, 1 warrior,
        /// 2 perfectionist, 3 destroyer, 4 energizer) and confirms; pad 1 starts and A leaves the story.</summary>
        static GameDriver Story(params int[] rights)
        {
            // One pad is attached per entry, so pad k plays the class that rights[k - 1] selects
            // and sits at index k - 1 of players; Story(0, 1) gives a healer on pad 1 and a
            // warrior on pad 2.
            GameDriver d = new GameDriver(rights.Length);
            d.StartStory(Enumerable.Range(1, rights.Length).ToArray(), rights);
            Assert.Equal(rights.Length, d.Get<IList>("players").Count);
            return d;
        }

        /// <summary>Stands still through wave 1 (its four zombies walk into the players). Once they have
        /// spawned the wave number is set to rewardWave, so clearing it pays rewardWave * 50 experience
        /// (trial mode is turned off so the lock after wave 5 stays away); afterwards it is set back to 2.</summary>
        static void ClearFirstWave(GameDriver d, int rewardWave)
        {
            Guide.IsTrialMode = false;
            // Waiting for numSpawned to reach 0 lets wave 1 spawn its zombies before waveNum
            // changes; rewardWave 110 then pays 110 * 50 = 5500 when the wave ends.
            d.Until(() => d.Get<int>("numSpawned") <= 0, 10, "wave 1's zombies");
            d.Set("waveNum", rewardWave);
            d.Until(() => !d.Get<bool>("waveGoing"), 30, "the end of wave 1");
            // Set back to 2, so the wave that Back starts next is wave 2, whose two-health zombies
            // the Ulta Shot test counts on.
            d.Set("waveNum", 2);
        }

        /// <summary>
        /// Index i is zero-based, one below the pad number that the presses use.
        /// </summary>
        static object Player(GameDriver d, int i) { return d.Get<IList>("players")[i]; }

        /// <summary>
        /// Walks up the object's class chain, so a field declared in a base class of a player or
        /// gun is found too; a missing field throws ArgumentException.
        /// </summary>
        static T F<T>(object o, string field) { return GameDriver.Get<T>(o, field); }

        /// <summary>
        /// The array object itself is returned, so a reference taken once shows later purchases.
        /// Index 0 is health and 1 its maximum, 8 is experience, and 2, 4 and 6 are the EE, AE and
        /// SE pools, with their maxima at 3, 5 and 7.
        /// </summary>
        static int[] Stats(object p) { return F<int[]>(p, "stats"); }

        /// <summary>
        /// The panel's state is read from the height of the player's rect: 100 when closed, 220
        /// when fully open and anything between while it slides.
        /// </summary>
        static int Height(object p) { return F<Rectangle>(p, "rect").Height; }

        static void Open(GameDriver d, int pad)
        {
            object p = Player(d, pad - 1);
            d.Press(pad, Pad.X);
            // Checked right after the press (three frames held, three released) to show that the
            // panel is still growing and not yet open.
            Assert.InRange(Height(p), 101, 219);
            // The panel counts as open only once it has its full height and upgradeMenu is set;
            // the main list must then be showing.
            d.Until(() => Height(p) == 220 && F<bool>(p, "upgradeMenu"), 2, "the panel to open");
            Assert.Equal(MainList, F<string[]>(p, "strings"));
        }

        /// <summary>Moves the cursor down n rows and presses A.</summary>
        static void Enter(GameDriver d, int pad, int n)
        {
            // Rows are counted from wherever the cursor stands, so Enter(d, pad, 0) just presses A
            // on the current row.
            for (int i = 0; i < n; i++)
                d.Press(pad, Pad.Down);
            d.Press(pad, Pad.A);
        }

        /// <summary>
        /// Center is a property, not a field, so it is read through GetProperty rather than through
        /// GameDriver.Get.
        /// </summary>
        static Vector2 Center(object sprite) { return (Vector2)sprite.GetType().GetProperty("Center").GetValue(sprite); }

        [Fact]
        public void ShopOpensMovesBuysRefusesUpgradesSellsAndCloses()
        {
            using (GameDriver d = Story(0))
            {
                // Each step below subtracts its price from the 5700 asserted next: 5700 - 400 =
                // 5300, - 2000 for level 2 = 3300, - 2000 - 1000 = 300, - 250 = 50, - 25 = 25. The
                // refund then brings it to 1225.
                ClearFirstWave(d, 110);
                object p = Player(d, 0);
                int[] s = Stats(p);
                IList gun = F<IList>(p, "gun");
                Assert.Equal(5700, s[8]);
                Open(d, 1);
                // The field, the player, the HUD and the open panel show through the wave-over overlay.
                Assert.True(d.Frame().Distinct().Count() > 3, "the shop is covered by one colour");

                // Down from row 0 goes to row 1; Up twice goes to row 0 and then wraps to Back at
                // row 7.
                d.Press(1, Pad.Down);
                Assert.Equal(1, F<int>(p, "indexStrings"));
                d.Press(1, Pad.Up);
                d.Press(1, Pad.Up);
                Assert.Equal(7, F<int>(p, "indexStrings"));
                // A full downward stick (SDL's Y points down) acts like Down and wraps from row 7
                // to row 0; it is released before the next move, and the assert shows that it
                // stepped once.
                d.Axis(1, Stick.LY, 32767);
                d.Frames(3);
                d.Axis(1, Stick.LY, 0);
                d.Frames(3);
                Assert.Equal(0, F<int>(p, "indexStrings"));

                Enter(d, 1, 0);                              // New Techniques
                Assert.Equal("newtechs", F<string>(p, "menuName"));
                d.Press(1, Pad.A);                           // Energy Shot, 400
                Assert.Equal(5300, s[8]);
                Assert.Equal(2, gun.Count);
                Assert.Equal("Zombie_Hunters.Energy_Shot", gun[1].GetType().ToString());
                // B from a sub-list returns to the main list without closing the panel, which
                // keeps its full height.
                d.Press(1, Pad.B);
                Assert.Equal("main", F<string>(p, "menuName"));
                Assert.Equal(220, Height(p));

                // After B the cursor is on row 0 again, as Enter's count needs; row 2 lists the
                // bought Energy Shot, and A raises it to level 2 for 2000.
                Enter(d, 1, 2);                              // Upgrade Techniques: Energy Shot to level 2
                d.Press(1, Pad.A);
                Assert.Equal(2, F<int>(gun[1], "level"));
                Assert.Equal(3300, s[8]);
                d.Press(1, Pad.B);

                Enter(d, 1, 1);                              // Secret Techniques
                d.Press(1, Pad.A);                           // Spirit Cannon, 2000
                Assert.True(F<bool>(p, "purchasedSpirit"));
                // The cursor is still on Spirit Cannon's row, row 0, so three rows down is Heal.
                Enter(d, 1, 3);                              // Heal, 1000
                Assert.True(F<bool>(p, "boughtSuper"));
                Assert.Equal(300, s[8]);
                d.Press(1, Pad.B);

                // Only 300 is left, so A on Energy Blast changes neither the experience nor the
                // gun list.
                Enter(d, 1, 0);                              // Energy Blast costs 2400: refused
                Enter(d, 1, 3);
                Assert.Equal(300, s[8]);
                Assert.Equal(2, gun.Count);
                d.Press(1, Pad.B);

                // Max Health raises health and its maximum together: health goes from 6 to 7, and
                // the maximum ends at 11.
                Enter(d, 1, 3);                              // Upgrade Stats: Max Health, 250
                Assert.Equal(6, s[0]);
                d.Press(1, Pad.A);
                Assert.Equal(new[] { 7, 11, 50 }, new[] { s[0], s[1], s[8] });
                d.Press(1, Pad.B);

                // The refill sets health to its maximum, 11, for 25.
                Enter(d, 1, 4);                              // Energy: Health, 25
                d.Press(1, Pad.A);
                Assert.Equal(new[] { 11, 11, 25 }, new[] { s[0], s[1], s[8] });
                d.Press(1, Pad.B);

                // With Energy Shot forgotten, only the starting gun and its texture remain, and
                // the list shows just Back.
                Enter(d, 1, 5);                              // Forget Techniques: Energy Shot (level 2) refunds 1200
                d.Press(1, Pad.A);
                Assert.Equal(1225, s[8]);
                Assert.Single(gun);
                Assert.Single(F<IList>(p, "texList"));
                Assert.Equal(new[] { "Back" }, F<string[]>(p, "strings"));

                d.Press(1, Pad.B);                           // back to the main list
                // The second B, on the main list, closes the panel; the height check catches it
                // shrinking before it reaches 100.
                d.Press(1, Pad.B);                           // and the panel closes
                Assert.InRange(Height(p), 101, 219);
                d.Until(() => Height(p) == 100 && !F<bool>(p, "upgradeMenu"), 2, "the panel to close");
            }
        }
        [Fact]
        public void UpAndDownWhileThePanelFirstOpensMoveTheCursor()
        {
            using (GameDriver d = Story(0))
            {
                ClearFirstWave(d, 1);
                object p = Player(d, 0);
                // Down, Down and Up are pressed while the panel is still sliding open; the cursor
                // ending on row 1 shows that each press counted (0 to 1 to 2 to 1).
                d.Press(1, Pad.X);
                d.Press(1, Pad.Down);
                d.Press(1, Pad.Down);
                Assert.InRange(Height(p), 101, 219);        // still opening, and Up comes before it is open
                d.Press(1, Pad.Up);
                d.Until(() => Height(p) == 220, 2, "the panel to open");
                Assert.Equal(MainList, F<string[]>(p, "strings"));
                Assert.Equal(1, F<int>(p, "indexStrings"));
            }
        }

        [Fact]
        public void BackWhileAnotherPanelOpensDoesNotStartTheWave()
        {
            using (GameDriver d = Story(0, 0))
            {
                ClearFirstWave(d, 1);
                object p = Player(d, 1);
                d.Press(2, Pad.X);
                // Pad 2's panel is still opening when pad 1 presses Back, and the wave stays off;
                // the panel then finishes opening.
                d.Press(1, Pad.Back);
                Assert.False(d.Get<bool>("waveGoing"));
                d.Until(() => Height(p) == 220, 2, "the panel to open");
            }
        }

        [Fact]
        public void BackRowsOfStatsEnergyAndForgetRestoreTheMainList()
        {
            using (GameDriver d = Story(0))
            {
                ClearFirstWave(d, 1);
                object p = Player(d, 0);
                Open(d, 1);
                // Rows 3, 4 and 5 are Upgrade Stats, Energy and Forget Techniques; in each, Up
                // from the top row wraps to that list's Back row.
                foreach (int row in new[] { 3, 4, 5 })
                {
                    Enter(d, 1, row);
                    d.Press(1, Pad.Up);                      // from the top row up to Back
                    d.Press(1, Pad.A);
                    Assert.Equal("main", F<string>(p, "menuName"));
                    Assert.Equal(MainList, F<string[]>(p, "strings"));
                }
                // Reaching forgettechs with five Downs shows that the cursor was put back on row 0
                // after each return.
                Enter(d, 1, 5);
                Assert.Equal("forgettechs", F<string>(p, "menuName"));
            }
        }

        [Fact]
        public void OpeningThePanelWhileTheBlastShieldRunsKeepsTheFirstGun()
        {
            using (GameDriver d = Story(2))
            {
                // Story(2) is the perfectionist; reward 100 pays for the Blast Shield and twelve
                // Max Health steps.
                ClearFirstWave(d, 100);
                object p = Player(d, 0);
                int[] s = Stats(p);
                Open(d, 1);
                Enter(d, 1, 1);
                Enter(d, 1, 3);                              // Blast Shield
                d.Press(1, Pad.B);
                Enter(d, 1, 3);
                for (int i = 0; i < 12; i++)                 // Max Health to 17, so 15 zombies can be walked into
                    d.Press(1, Pad.A);
                d.Press(1, Pad.B);
                Enter(d, 1, 4);
                d.Press(1, Pad.A);                           // Health refilled
                Assert.Equal(new[] { 17, 17 }, new[] { s[0], s[1] });
                d.Press(1, Pad.B);
                d.Press(1, Pad.B);
                d.Until(() => Height(p) == 100, 2, "the panel to close");
                // Back, once the panel has closed, starts wave 2, since ClearFirstWave set the
                // number back to 2.
                d.Press(1, Pad.Back);
                Assert.True(d.Get<bool>("waveGoing"));

                // When the last zombies of the wave (one or two: two can be walked into in one frame) are within
                // the shield's reach, the shield ends the wave at once. Once all have spawned the player walks at
                // the nearest, since a zombie can circle a player who stands still.
                IList zombies = d.Get<IList>("zombies");
                // near holds when every zombie has spawned and one or two remain, all within 70 of
                // the player's centre.
                Func<bool> near = () => d.Get<int>("numSpawned") <= 0 && zombies.Count > 0 && zombies.Count <= 2
                    && zombies.Cast<object>().All(z => Vector2.Distance(Center(p), Center(z)) < 70);
                for (int f = 0; f < 60 * 60 && !near(); f++)
                {
                    // Until every zombie has spawned the stick is left centred; after that it
                    // points at the nearest zombie each frame.
                    object z = d.Get<int>("numSpawned") > 0 ? null
                        : StoryTests.Nearest(zombies, Center(p));
                    d.Push(1, Stick.LX, Stick.LY, z == null ? Vector2.Zero : Center(z) - Center(p));
                    d.Frames(1);
                }
                d.Axis(1, Stick.LX, 0);
                d.Axis(1, Stick.LY, 0);
                Assert.True(near(), "timed out waiting for the last zombie to come near");
                // Down held for two frames is the special; with the last zombies in reach, the
                // wave is over at once.
                d.Button(1, Pad.Down, true);
                d.Frames(2);
                d.Button(1, Pad.Down, false);
                Assert.False(d.Get<bool>("waveGoing"));
                Assert.True(F<bool>(p, "usingPerfTech"));

                // Opening the panel ends the shield's state, and the gun and texture lists are
                // back to the single starting entry.
                Open(d, 1);
                Assert.False(F<bool>(p, "usingPerfTech"));
                Assert.Single(F<IList>(p, "gun"));
                Assert.Single(F<IList>(p, "texList"));
            }
        }
        [Fact]
        public void ShouldersAndYSwitchGunsAndEachGunSpendsItsOwnPool()
        {
            using (GameDriver d = Story(0))
            {
                // Reward 50 pays for Energy Shot, Spirit Gun and Aura Gun, which become guns 1, 2
                // and 3.
                ClearFirstWave(d, 50);
                object p = Player(d, 0);
                int[] s = Stats(p);
                IList gun = F<IList>(p, "gun");
                Open(d, 1);
                Enter(d, 1, 0);
                d.Press(1, Pad.A);                           // Energy Shot
                Enter(d, 1, 1);                              // Spirit Gun
                Enter(d, 1, 1);                              // Aura Gun
                d.Press(1, Pad.B);
                d.Press(1, Pad.B);
                d.Until(() => Height(p) == 100, 2, "the panel to close");
                d.Press(1, Pad.Back);
                Assert.True(d.Get<bool>("waveGoing"));

                // RB steps forward and wraps from 3 to 0, LB steps back and wraps from 0 to 3, and
                // Y from gun 3 gives gun 0.
                foreach (var step in new[] { (Pad.RB, 1), (Pad.RB, 2), (Pad.RB, 3), (Pad.RB, 0), (Pad.LB, 3), (Pad.Y, 0) })
                {
                    d.Press(1, step.Item1);
                    Assert.Equal(step.Item2, F<int>(p, "gunNum"));
                }

                // Gun 0 spends nothing, Energy Shot EE (2), Spirit Gun SE (6), Aura Gun AE (4).
                int[] pool = { -1, 2, 6, 4 };
                // Each gun fires for 40 frames with the trigger held, and only its own pool may
                // fall; gun 0's -1 matches none of 2, 4 and 6, so all three pools must stay
                // unchanged.
                for (int g = 0; g < 4; g++)
                {
                    if (g > 0)
                        d.Press(1, Pad.RB);
                    // A copy is taken, since s is the player's array and firing changes it.
                    int[] before = (int[])s.Clone();
                    int bullets = F<IList>(gun[g], "bulletList").Count;
                    d.Axis(1, Stick.RT, 32767);
                    d.Frames(40);
                    d.Axis(1, Stick.RT, 0);
                    d.Frames(1);
                    Assert.True(F<IList>(gun[g], "bulletList").Count > bullets, "gun " + g + " fired");
                    foreach (int i in new[] { 2, 4, 6 })
                        Assert.True(i == pool[g] ? s[i] < before[i] : s[i] == before[i], "gun " + g + ", pool " + i);
                }
            }
        }

        [Fact]
        public void AnUltaShotHitTakesOneHealthAndItsTwoFragmentsFlyOn()
        {
            using (GameDriver d = Story(0))
            {
                // Reward 100 pays for Ulta Shot, row 6 of New Techniques, which becomes gun 1 as
                // the only gun bought.
                ClearFirstWave(d, 100);
                object p = Player(d, 0);
                IList gun = F<IList>(p, "gun");
                Open(d, 1);
                Enter(d, 1, 0);
                Enter(d, 1, 6);                              // Ulta Shot
                d.Press(1, Pad.B);
                d.Press(1, Pad.B);
                d.Until(() => Height(p) == 100, 2, "the panel to close");
                d.Press(1, Pad.RB);
                Assert.Equal("Zombie_Hunters.Ulta_Shot", gun[1].GetType().ToString());
                IList bullets = F<IList>(gun[1], "bulletList");
                // Back starts wave 2.
                d.Press(1, Pad.Back);

                // One shot at the nearest zombie once it is within 250; each wave-2 zombie has 2 health.
                IList zombies = d.Get<IList>("zombies");
                Func<object> nearest = () => StoryTests.Nearest(zombies, Center(p));
                d.Until(() => nearest() != null && Vector2.Distance(Center(p), Center(nearest())) < 250, 20, "a zombie in range");
                d.Push(1, Stick.RX, Stick.RY, Center(nearest()) - Center(p));
                d.Frames(1);                                 // the aim turns a frame before the trigger is read
                d.Axis(1, Stick.RT, 32767);
                // The trigger is released as soon as the one shot exists, so only that bullet can
                // be the one that hits.
                d.Until(() => bullets.Count == 1, 1, "the shot");
                d.Axis(1, Stick.RT, 0);
                object[] before = zombies.Cast<object>().ToArray();
                int[] health = before.Select(z => F<int>(z, "Health")).ToArray();
                // The hit turns the single bullet into two fragments, so the count goes from 1 to
                // 2; exactly one zombie loses exactly one health and, having had 2, stays in the
                // list.
                d.Until(() => bullets.Count != 1, 2, "the hit");
                Assert.Equal(2, bullets.Count);
                int hit = Enumerable.Range(0, before.Length).Single(i => F<int>(before[i], "Health") != health[i]);
                Assert.Equal(health[hit] - 1, F<int>(before[hit], "Health"));
                Assert.Contains(before[hit], zombies.Cast<object>());
            }
        }

        [Fact]
        public void TurretsArePlacedOneOfEachShootZombiesAndGoWhenSpent()
        {
            using (GameDriver d = Story(0))
            {
                // Reward 250 pays for Spirit Cannon, both turrets, twenty Max Health steps and a
                // refill. After A on Spirit Cannon the cursor stays on row 0, so each Enter(d, 1,
                // 1) moves one row further, to rows 1 and 2.
                ClearFirstWave(d, 250);
                object p = Player(d, 0);
                int[] s = Stats(p);
                Open(d, 1);
                Enter(d, 1, 1);
                d.Press(1, Pad.A);                           // Spirit Cannon
                Enter(d, 1, 1);                              // Energy Turret
                Enter(d, 1, 1);                              // Aura Turret
                d.Press(1, Pad.B);
                Enter(d, 1, 3);
                for (int i = 0; i < 20; i++)                 // Max Health, to outlast the zombies walking in
                    d.Press(1, Pad.A);
                d.Press(1, Pad.B);
                Enter(d, 1, 4);
                d.Press(1, Pad.A);
                d.Press(1, Pad.B);
                d.Press(1, Pad.B);
                d.Until(() => Height(p) == 100, 2, "the panel to close");
                d.Press(1, Pad.Back);

                IList turrets = F<IList>(p, "turrets");
                // The d-pad places turrets: Left an Energy Turret, Right an Aura Turret, Up the
                // Spirit Cannon; the list keeps at most one of each.
                d.Press(1, Pad.Left);
                d.Press(1, Pad.Right);
                d.Press(1, Pad.Up);
                d.Press(1, Pad.Left);                        // a second Energy Turret is refused
                Assert.Equal(new[] { "Energy_Turret", "Aura_Turret", "Spirit_Cannon" },
                    new[] { turrets[0].GetType().Name, turrets[1].GetType().Name, turrets[2].GetType().Name });
                Assert.Equal(3, turrets.Count);
                // After all three are placed, each of the EE, AE and SE pools stands at 25.
                Assert.Equal(new[] { 25, 25, 25 }, new[] { s[2], s[4], s[6] });

                // The player does not fire, so a zombie that vanishes away from the player was shot by a turret.
                object aura = turrets[1];
                var last = new System.Collections.Generic.Dictionary<object, float>();
                int shot = 0;
                // Runs until the Aura Turret leaves the list or 40 s pass, starting the next wave
                // with Back whenever one ends.
                for (int f = 0; f < 60 * 40 && turrets.Contains(aura); f++)
                {
                    if (!d.Get<bool>("waveGoing"))
                        d.Press(1, Pad.Back);
                    IList zombies = d.Get<IList>("zombies");
                    // A zombie gone from the list whose last recorded distance was over 60 counts
                    // as shot; one that vanished up close may have reached the player. The keys
                    // are copied first because the dictionary changes inside the loop.
                    foreach (object z in new System.Collections.Generic.List<object>(last.Keys))
                        if (!zombies.Contains(z) && last.Remove(z, out float away) && away > 60)
                            shot++;
                    foreach (object z in zombies)
                        last[z] = Vector2.Distance(Center(p), Center(z));
                    d.Frames(1);
                }
                Assert.False(turrets.Contains(aura), "the spent Aura Turret is removed");
                Assert.True(shot > 0, "turrets shot zombies");
                // Health is still above zero, so the player outlasted the waves.
                Assert.True(s[0] > 0);
            }
        }

        [Fact]
        public void SpecialsHealChargeRefillAndClearOncePerWave()
        {
            using (GameDriver d = Story(0, 1, 4, 3))       // healer, warrior, energizer, destroyer
            {
                // Reward 30 covers each class special (row 3 of Secret Techniques) and, for pad 3,
                // an Energy Shot.
                ClearFirstWave(d, 30);
                object[] p = { Player(d, 0), Player(d, 1), Player(d, 2), Player(d, 3) };
                for (int pad = 1; pad <= 4; pad++)
                {
                    Open(d, pad);
                    if (pad == 3)
                    {
                        Enter(d, pad, 0);
                        d.Press(pad, Pad.A);                 // Energy Shot, to spend some EE
                        d.Press(pad, Pad.B);
                    }
                    Enter(d, pad, 1);
                    Enter(d, pad, 3);                        // the class special
                    Assert.True(F<bool>(p[pad - 1], "boughtSuper"));
                    d.Press(pad, Pad.B);
                    d.Press(pad, Pad.B);
                    d.Until(() => Height(p[pad - 1]) == 100, 2, "the panel to close");
                }
                // Back starts wave 2; pad 3 switches to Energy Shot and fires for 35 frames, so
                // its EE falls below its maximum.
                d.Press(1, Pad.Back);
                d.Press(3, Pad.RB);
                d.Axis(3, Stick.RT, 32767);
                d.Frames(35);
                d.Axis(3, Stick.RT, 0);
                int[] e = Stats(p[2]);
                Assert.True(e[2] < e[3]);
                IList zombies = d.Get<IList>("zombies");
                d.Until(() => zombies.Count > 0, 3, "zombies");

                int[] w = Stats(p[1]);
                IList wgun = F<IList>(p[1], "gun");
                int exp = w[8];
                // The warrior's special puts a ChargeShot in the current gun slot and adds 100
                // experience.
                d.Press(2, Pad.Down);
                Assert.Equal("Zombie_Hunters.ChargeShot", wgun[F<int>(p[1], "gunNum")].GetType().ToString());
                Assert.Equal(exp + 100, w[8]);
                // The energizer's special fills the EE, AE and SE pools to their maxima.
                d.Press(3, Pad.Down);
                Assert.Equal(new[] { e[3], e[5], e[7] }, new[] { e[2], e[4], e[6] });
                int frames = 0;
                // The two presses before this loop take 12 frames, so 3 s (180 frames) leaves
                // about 168 to count, inside the range; the 300 cap stops the loop if warriorTech
                // never clears.
                for (; F<bool>(p[1], "warriorTech") && frames < 300; frames++)
                    d.Frames(1);
                Assert.InRange(frames, 160, 185);            // 3 s from the press
                // When the special ends, the ChargeShot is removed and the warrior is back on gun
                // 0; a second press in the same wave adds nothing.
                Assert.Single(wgun);
                Assert.Equal(0, F<int>(p[1], "gunNum"));
                d.Press(2, Pad.Down);                        // once per wave
                Assert.Single(wgun);

                int[] h = Stats(p[0]);
                // The healer's special restores 5 health without passing the maximum: at 1 of 10
                // it gives 6, at 4 of 6 it gives 6.
                d.Until(() => h[0] < h[1], 10, "the healer to be hurt");
                int hp = h[0];
                d.Press(1, Pad.Down);
                Assert.Equal(System.Math.Min(hp + 5, h[1]), h[0]);

                d.Until(() => zombies.Count > 0, 3, "zombies");
                // Down for a single frame is enough for the destroyer's special to empty the
                // zombie list at once; techisUsed marks the blackout, which ends within 2 s, and
                // all four players stay in the game.
                d.Button(4, Pad.Down, true);
                d.Frames(1);
                d.Button(4, Pad.Down, false);
                Assert.Empty(zombies);
                Assert.True(d.Get<bool>("techisUsed"));
                d.Until(() => !d.Get<bool>("techisUsed"), 2, "the destroyer's blackout to end");
                Assert.Equal(4, d.Get<IList>("players").Count);
            }
        }
    }
}
