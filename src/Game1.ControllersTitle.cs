/*
 * Reads all four gamepads once per call and turns each newly pressed button into a title-flow
 * action: moving the menu cursor through five entries, opening the player screen, survival setup,
 * the two control pages or the two high-score tables, and building each joining pad's Player with
 * its texture set. The pads are handled one after another, each in its own if/else-if chain, so at
 * most one action per pad per call, and a flag changed by an earlier pad already governs what a
 * later pad may do in the same call. Every screen shares the fields playerScreen, survivalMode,
 * controls, controls2, highscores, survivalHighscores, titleSelection and titleTex, along with the
 * per-slot arrays playersReady, chosePlayer, playerType and playerTypeTex. Start sorts the players
 * list by pad number and switches to story or survival music. The previous pad states are stored
 * only at the very end, which is what lets every check see a press just once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.GamerServices;
using System.IO;
using EasyStorage;
namespace Zombie_Hunters
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Each call handles one frame of title input. A press counts only when the matching
        /// previouspad field shows that button up. Those fields are written at the end, so a second
        /// call in the same frame would find nothing newly pressed.
        /// </summary>
        public void ControllersTitle()
        {
            // All decisions in this call rest on these four snapshots, so a pad's buttons cannot
            // change partway through. A pad that is not connected reports every button up, so it
            // triggers nothing.
            GamePadState pad1 = GamePad.GetState(PlayerIndex.One);
            GamePadState pad2 = GamePad.GetState(PlayerIndex.Two);
            GamePadState pad3 = GamePad.GetState(PlayerIndex.Three);
            GamePadState pad4 = GamePad.GetState(PlayerIndex.Four);

            // temp is filled with one class's textures and then handed over as t. Both are locals
            // that start as null each call. If a pad's playerType matches none of the five class
            // names, no branch runs and t still holds whatever an earlier pad left in this call,
            // or null if no pad has built a set yet.
            Texture2D[] temp = null;
            Texture2D[] t = null;

            // A direction counts only on the frame it goes from up to down, on either the
            // thumbstick or the D-pad. Because && binds tighter than ||, either pairing alone is
            // enough. Holding the stick therefore moves the cursor one step, not one step per
            // frame.
            if (pad1.IsButtonDown(Buttons.LeftThumbstickDown) && previouspad1.IsButtonUp(Buttons.LeftThumbstickDown) || pad1.IsButtonDown(Buttons.DPadDown) && previouspad1.IsButtonUp(Buttons.DPadDown))
            {
                // The cursor moves only on the bare menu. With the player screen, survival setup,
                // the control pages or a high-score table open, the press is ignored and no cue
                // plays.
                if (playerScreen == false && highscores == false && survivalMode == false && controls == false)
                {
                    // Going down, the order is Play, Survival, Controls, High-Scores, Exit and
                    // back to Play. Each step pairs the new entry with its title image, title1 for
                    // Play through title5 for Exit. Example: at High-Scores a down press gives
                    // Exit and title5.
                    if (titleSelection.Equals("Play"))
                    {
                        titleSelection = "Survival";
                        // ContentManager caches assets by name, so moving back and forth returns
                        // the already loaded texture instead of reading it from disk again.
                        titleTex = Content.Load<Texture2D>("title2");
                    }
                    else if (titleSelection.Equals("Survival"))
                    {
                        titleSelection = "Controls";
                        titleTex = Content.Load<Texture2D>("title3");
                    }
                    else if (titleSelection.Equals("Controls"))
                    {
                        titleSelection = "High-Scores";
                        titleTex = Content.Load<Texture2D>("title4");
                    }
                    else if (titleSelection.Equals("High-Scores"))
                    {
                        titleSelection = "Exit";
                        titleTex = Content.Load<Texture2D>("title5");
                    }
                    else if (titleSelection.Equals("Exit"))
                    {
                        // Exit wraps round to Play, so the list has no end to run off in either
                        // direction.
                        titleSelection = "Play";
                        titleTex = Content.Load<Texture2D>("title1");
                    }

                    // The move cue plays after the else-if ladder, so it sounds even if
                    // titleSelection held none of the five names and nothing changed.
                    soundBank.PlayCue("move");
                }
            }
            else if (pad1.IsButtonDown(Buttons.LeftThumbstickUp) && previouspad1.IsButtonUp(Buttons.LeftThumbstickUp) || pad1.IsButtonDown(Buttons.DPadUp) && previouspad1.IsButtonUp(Buttons.DPadUp))
            {
                // Up uses the same guard as down and walks the same ring in reverse.
                if (playerScreen == false && highscores == false && survivalMode == false && controls == false)
                {
                    // Example: Play goes up to Exit with title5, the mirror of Exit's downward
                    // wrap to Play.
                    if (titleSelection.Equals("Play"))
                    {
                        titleSelection = "Exit";
                        titleTex = Content.Load<Texture2D>("title5");
                    }
                    else if (titleSelection.Equals("Survival"))
                    {
                        // Survival steps up to Play and title1; every entry moves by exactly one
                        // position.
                        titleSelection = "Play";
                        titleTex = Content.Load<Texture2D>("title1");
                    }
                    else if (titleSelection.Equals("Controls"))
                    {
                        titleSelection = "Survival";
                        titleTex = Content.Load<Texture2D>("title2");
                    }
                    else if (titleSelection.Equals("High-Scores"))
                    {
                        titleSelection = "Controls";
                        titleTex = Content.Load<Texture2D>("title3");
                    }
                    else if (titleSelection.Equals("Exit"))
                    {
                        // Exit steps up to High-Scores and title4, closing the ring in this
                        // direction.
                        titleSelection = "High-Scores";
                        titleTex = Content.Load<Texture2D>("title4");
                    }

                    // The move cue sounds once per accepted up press, whichever entry was
                    // highlighted.
                    soundBank.PlayCue("move");
                }
            }
            else if (pad1.IsButtonDown(Buttons.A) && previouspad1.IsButtonUp(Buttons.A))
            {
                // A on the bare menu carries out the highlighted entry. When a screen is open, A
                // goes to the else branch below, which lets a player slot join. On the control
                // pages or a high-score table, A matches neither branch and does nothing.
                if (playerScreen == false && highscores == false && survivalMode == false && controls == false)
                {
                    // Play opens the player screen and leaves titleSelection at Play. Every other
                    // entry below resets it to Play as well, so B always returns the cursor to the
                    // top.
                    if (titleSelection.Equals("Play"))
                    {
                        playerScreen = true;
                        // The player screen's image replaces the menu image in titleTex. From here
                        // on, the menu guard fails because playerScreen is set.
                        titleTex = Content.Load<Texture2D>("playerScreen");
                    }
                    else if (titleSelection.Equals("Survival"))
                    {
                        // In trial mode Survival is refused. Only the hit cue plays and
                        // titleSelection stays at Survival. The check after this chain uses that
                        // to hold back the select cue.
                        if (Guide.IsTrialMode == true)
                        {
                            soundBank.PlayCue("hit");
                        }
                        else
                        {
                            // Resetting titleSelection to Play here is what lets the select cue
                            // play below. Survival setup reuses the playerScreen image but is
                            // marked by survivalMode, not playerScreen, so the two setups take
                            // different B paths.
                            titleSelection = "Play";
                            survivalMode = true;
                            titleTex = Content.Load<Texture2D>("playerScreen");
                        }
                    }
                    else if (titleSelection.Equals("Controls"))
                    {
                        // Controls opens on page one. controls2 is left as it is here; the B
                        // handler clears it when the pages close.
                        titleSelection = "Play";
                        titleTex = Content.Load<Texture2D>("controls");
                        controls = true;
                    }
                    else if (titleSelection.Equals("High-Scores"))
                    {
                        // The story table opens first, matching survivalHighscores being false. Its
                        // scores are read each time the screen is entered.
                        titleSelection = "Play";
                        // Setting highscores makes the menu moves and the slot-joining A branch
                        // skip until B clears the flag again.
                        highscores = true;
                        titleTex = Content.Load<Texture2D>("highscores");


                        // Scores are read only when the storage device is ready and the file
                        // exists. Otherwise scores keeps whatever values it already held.
                        if (saveDevice.IsReady)
                        {
                            // Check to see if the save exists.
                            if (saveDevice.FileExists("TestContainer", "MyFile.txt"))
                            {
                                // Load the data from the file.
                                saveDevice.Load("TestContainer", "MyFile.txt",
                                    delegate(Stream stream)
                                    {
                                        // The callback receives the file's stream. Disposing the
                                        // StreamReader at the end of the using block also closes
                                        // that stream.
                                        using (StreamReader reader = new StreamReader(stream))
                                        {
                                            // At most five lines are read; line i fills scores[i].
                                            string[] strHighScores = new string[5];

                                            for (int i = 0; i < strHighScores.Length; i++)
                                            {
                                                // ReadLine returns null once the stream is
                                                // exhausted, so a file shorter than five lines
                                                // leaves its tail entries null instead of failing.
                                                strHighScores[i] = reader.ReadLine();
                                            }

                                            // A second pass converts only the lines that were
                                            // actually read.
                                            for (int i = 0; i < strHighScores.Length; i++)
                                            {
                                                // A null line leaves the old value in that slot, and
                                                // a line that is not a whole number makes int.Parse
                                                // throw. Example: a file holding 300, 150 and 90
                                                // sets scores[0] through scores[2] to those numbers
                                                // and leaves scores[3] and scores[4] unchanged.
                                                if (strHighScores[i] != null)
                                                    scores[i] = int.Parse(strHighScores[i]);
                                            }
                                        }
                                    });
                            }
                        }
                    }
                    else if (titleSelection.Equals("Exit"))
                    {
                        // Exit asks the game to close. This method still runs on through the
                        // select cue and the other pads' handling before returning.
                        this.Exit();
                    }

                    // The empty branch silences the select cue in one case only: trial mode with
                    // Survival still highlighted, where the hit cue has already played. Every
                    // other entry, including Exit and an accepted Survival (which was reset to
                    // Play), gets the select cue.
                    if (Guide.IsTrialMode == true && titleSelection.Equals("Survival"))
                    {
                    }
                    else
                    {
                        soundBank.PlayCue("select");
                    }

                }
                else if (controls == false && highscores == false)
                {
                    // A builds this pad's Player when the pad is ready but not yet chosen. In
                    // survival setup it builds at once, with no separate ready step. Otherwise a
                    // first A on the player screen only marks the pad ready. Example: on the
                    // player screen with both flags false, the first A readies pad one and the
                    // second builds its Player.
                    if (playersReady[0] == true && chosePlayer[0] == false || survivalMode == true && chosePlayer[0] == false)
                    {
                        
                        // Every class uses the same slot layout. Only slots 4, 5, 10, 12 and 21
                        // hold the class's own SwordPerson images; all other slots load the same
                        // shared assets, so only those five indices differ between classes.
                        if (playerType[0].Equals("healer"))
                        {
                            // Healer's set has 44 slots, indices 0 to 43, and no special2 entry.
                            temp = new Texture2D[44];
                            temp[0] = Content.Load<Texture2D>("shot");
                            temp[1] = Content.Load<Texture2D>("legs");
                            temp[2] = Content.Load<Texture2D>("legs2");
                            temp[3] = Content.Load<Texture2D>("blank");
                            // The healer's sword images carry no class suffix, while the other
                            // classes append their class name to the same base names.
                            temp[4] = Content.Load<Texture2D>("SwordPerson");
                            temp[5] = Content.Load<Texture2D>("SwordPerson2");
                            temp[6] = Content.Load<Texture2D>("e2");
                            temp[7] = Content.Load<Texture2D>("shot2");
                            temp[8] = Content.Load<Texture2D>("e1");
                            temp[9] = Content.Load<Texture2D>("shot3");
                            temp[10] = Content.Load<Texture2D>("SwordPerson3");
                            temp[11] = Content.Load<Texture2D>("Fire");
                            temp[12] = Content.Load<Texture2D>("SwordPerson4");
                            temp[13] = Content.Load<Texture2D>("e4");
                            temp[14] = Content.Load<Texture2D>("Zombie");
                            temp[15] = Content.Load<Texture2D>("shot4");
                            temp[16] = Content.Load<Texture2D>("shop");
                            temp[17] = Content.Load<Texture2D>("hpBar");
                            temp[18] = Content.Load<Texture2D>("energyturret");
                            temp[19] = Content.Load<Texture2D>("auraturret");
                            temp[20] = Content.Load<Texture2D>("spiritturret");
                            temp[21] = Content.Load<Texture2D>("SwordPerson5");
                            temp[22] = Content.Load<Texture2D>("e5");
                            temp[23] = Content.Load<Texture2D>("shot5");
                            temp[24] = Content.Load<Texture2D>("shot6");
                            temp[25] = Content.Load<Texture2D>("e6");
                            temp[26] = Content.Load<Texture2D>("shot7");
                            temp[27] = Content.Load<Texture2D>("background");
                            temp[28] = Content.Load<Texture2D>("fence");
                            temp[29] = Content.Load<Texture2D>("money");
                            temp[30] = Content.Load<Texture2D>("hpitem");
                            temp[31] = Content.Load<Texture2D>("ae");
                            temp[32] = Content.Load<Texture2D>("ee");
                            temp[33] = Content.Load<Texture2D>("se");
                            temp[34] = Content.Load<Texture2D>("weapon1");
                            temp[35] = Content.Load<Texture2D>("weapon2");
                            temp[36] = Content.Load<Texture2D>("weapon3");
                            temp[37] = Content.Load<Texture2D>("weapon4");
                            temp[38] = Content.Load<Texture2D>("weapon5");
                            temp[39] = Content.Load<Texture2D>("weapon6");
                            temp[40] = Content.Load<Texture2D>("weapon7");
                            temp[41] = Content.Load<Texture2D>("weapon8");
                            temp[42] = Content.Load<Texture2D>("black");
                            // Slot 43 is the last one filled for healer, matching the 44-slot
                            // length exactly.
                            temp[43] = Content.Load<Texture2D>("special");

                            // t is what the Player constructor receives. temp is a fresh array on
                            // every build, so players never share one array object.
                            t = temp;
                        }
                        else if (playerType[0].Equals("warrior"))
                        {
                            // Warrior also uses 44 slots, with the Warrior-suffixed images in the
                            // five class slots.
                            temp = new Texture2D[44];
                            temp[0] = Content.Load<Texture2D>("shot");
                            temp[1] = Content.Load<Texture2D>("legs");
                            temp[2] = Content.Load<Texture2D>("legs2");
                            temp[3] = Content.Load<Texture2D>("blank");
                            temp[4] = Content.Load<Texture2D>("SwordPersonWarrior");
                            temp[5] = Content.Load<Texture2D>("SwordPerson2Warrior");
                            temp[6] = Content.Load<Texture2D>("e2");
                            temp[7] = Content.Load<Texture2D>("shot2");
                            temp[8] = Content.Load<Texture2D>("e1");
                            temp[9] = Content.Load<Texture2D>("shot3");
                            temp[10] = Content.Load<Texture2D>("SwordPerson3Warrior");
                            temp[11] = Content.Load<Texture2D>("Fire");
                            temp[12] = Content.Load<Texture2D>("SwordPerson4Warrior");
                            temp[13] = Content.Load<Texture2D>("e4");
                            temp[14] = Content.Load<Texture2D>("Zombie");
                            temp[15] = Content.Load<Texture2D>("shot4");
                            temp[16] = Content.Load<Texture2D>("shop");
                            temp[17] = Content.Load<Texture2D>("hpBar");
                            temp[18] = Content.Load<Texture2D>("energyturret");
                            temp[19] = Content.Load<Texture2D>("auraturret");
                            temp[20] = Content.Load<Texture2D>("spiritturret");
                            temp[21] = Content.Load<Texture2D>("SwordPerson5Warrior");
                            temp[22] = Content.Load<Texture2D>("e5");
                            temp[23] = Content.Load<Texture2D>("shot5");
                            temp[24] = Content.Load<Texture2D>("shot6");
                            temp[25] = Content.Load<Texture2D>("e6");
                            temp[26] = Content.Load<Texture2D>("shot7");
                            temp[27] = Content.Load<Texture2D>("background");
                            temp[28] = Content.Load<Texture2D>("fence");
                            temp[29] = Content.Load<Texture2D>("money");
                            temp[30] = Content.Load<Texture2D>("hpitem");
                            temp[31] = Content.Load<Texture2D>("ae");
                            temp[32] = Content.Load<Texture2D>("ee");
                            temp[33] = Content.Load<Texture2D>("se");
                            temp[34] = Content.Load<Texture2D>("weapon1");
                            temp[35] = Content.Load<Texture2D>("weapon2");
                            temp[36] = Content.Load<Texture2D>("weapon3");
                            temp[37] = Content.Load<Texture2D>("weapon4");
                            temp[38] = Content.Load<Texture2D>("weapon5");
                            temp[39] = Content.Load<Texture2D>("weapon6");
                            temp[40] = Content.Load<Texture2D>("weapon7");
                            temp[41] = Content.Load<Texture2D>("weapon8");
                            temp[42] = Content.Load<Texture2D>("black");
                            temp[43] = Content.Load<Texture2D>("special");

                            t = temp;
                        }
                        else if (playerType[0].Equals("destroyer"))
                        {
                            // Destroyer gets one slot more than healer, warrior and energizer:
                            // slot 44 holds special2.
                            temp = new Texture2D[45];
                            temp[0] = Content.Load<Texture2D>("shot");
                            temp[1] = Content.Load<Texture2D>("legs");
                            temp[2] = Content.Load<Texture2D>("legs2");
                            temp[3] = Content.Load<Texture2D>("blank");
                            temp[4] = Content.Load<Texture2D>("SwordPersonDestroyer");
                            temp[5] = Content.Load<Texture2D>("SwordPerson2Destroyer");
                            temp[6] = Content.Load<Texture2D>("e2");
                            temp[7] = Content.Load<Texture2D>("shot2");
                            temp[8] = Content.Load<Texture2D>("e1");
                            temp[9] = Content.Load<Texture2D>("shot3");
                            temp[10] = Content.Load<Texture2D>("SwordPerson3Destroyer");
                            temp[11] = Content.Load<Texture2D>("Fire");
                            temp[12] = Content.Load<Texture2D>("SwordPerson4Destroyer");
                            temp[13] = Content.Load<Texture2D>("e4");
                            temp[14] = Content.Load<Texture2D>("Zombie");
                            temp[15] = Content.Load<Texture2D>("shot4");
                            temp[16] = Content.Load<Texture2D>("shop");
                            temp[17] = Content.Load<Texture2D>("hpBar");
                            temp[18] = Content.Load<Texture2D>("energyturret");
                            temp[19] = Content.Load<Texture2D>("auraturret");
                            temp[20] = Content.Load<Texture2D>("spiritturret");
                            temp[21] = Content.Load<Texture2D>("SwordPerson5Destroyer");
                            temp[22] = Content.Load<Texture2D>("e5");
                            temp[23] = Content.Load<Texture2D>("shot5");
                            temp[24] = Content.Load<Texture2D>("shot6");
                            temp[25] = Content.Load<Texture2D>("e6");
                            temp[26] = Content.Load<Texture2D>("shot7");
                            temp[27] = Content.Load<Texture2D>("background");
                            temp[28] = Content.Load<Texture2D>("fence");
                            temp[29] = Content.Load<Texture2D>("money");
                            temp[30] = Content.Load<Texture2D>("hpitem");
                            temp[31] = Content.Load<Texture2D>("ae");
                            temp[32] = Content.Load<Texture2D>("ee");
                            temp[33] = Content.Load<Texture2D>("se");
                            temp[34] = Content.Load<Texture2D>("weapon1");
                            temp[35] = Content.Load<Texture2D>("weapon2");
                            temp[36] = Content.Load<Texture2D>("weapon3");
                            temp[37] = Content.Load<Texture2D>("weapon4");
                            temp[38] = Content.Load<Texture2D>("weapon5");
                            temp[39] = Content.Load<Texture2D>("weapon6");
                            temp[40] = Content.Load<Texture2D>("weapon7");
                            temp[41] = Content.Load<Texture2D>("weapon8");
                            temp[42] = Content.Load<Texture2D>("black");
                            temp[43] = Content.Load<Texture2D>("special");
                            // special2 fills the extra 45th slot, so this set is indexable up to
                            // 44.
                            temp[44] = Content.Load<Texture2D>("special2");
                            
                            t = temp;
                        }
                        else if (playerType[0].Equals("energizer"))
                        {
                            // Energizer uses the 44-slot layout, with the Energizer-suffixed
                            // images in the class slots.
                            temp = new Texture2D[44];
                            temp[0] = Content.Load<Texture2D>("shot");
                            temp[1] = Content.Load<Texture2D>("legs");
                            temp[2] = Content.Load<Texture2D>("legs2");
                            temp[3] = Content.Load<Texture2D>("blank");
                            temp[4] = Content.Load<Texture2D>("SwordPersonEnergizer");
                            temp[5] = Content.Load<Texture2D>("SwordPerson2Energizer");
                            temp[6] = Content.Load<Texture2D>("e2");
                            temp[7] = Content.Load<Texture2D>("shot2");
                            temp[8] = Content.Load<Texture2D>("e1");
                            temp[9] = Content.Load<Texture2D>("shot3");
                            temp[10] = Content.Load<Texture2D>("SwordPerson3Energizer");
                            temp[11] = Content.Load<Texture2D>("Fire");
                            temp[12] = Content.Load<Texture2D>("SwordPerson4Energizer");
                            temp[13] = Content.Load<Texture2D>("e4");
                            temp[14] = Content.Load<Texture2D>("Zombie");
                            temp[15] = Content.Load<Texture2D>("shot4");
                            temp[16] = Content.Load<Texture2D>("shop");
                            temp[17] = Content.Load<Texture2D>("hpBar");
                            temp[18] = Content.Load<Texture2D>("energyturret");
                            temp[19] = Content.Load<Texture2D>("auraturret");
                            temp[20] = Content.Load<Texture2D>("spiritturret");
                            temp[21] = Content.Load<Texture2D>("SwordPerson5Energizer");
                            temp[22] = Content.Load<Texture2D>("e5");
                            temp[23] = Content.Load<Texture2D>("shot5");
                            temp[24] = Content.Load<Texture2D>("shot6");
                            temp[25] = Content.Load<Texture2D>("e6");
                            temp[26] = Content.Load<Texture2D>("shot7");
                            temp[27] = Content.Load<Texture2D>("background");
                            temp[28] = Content.Load<Texture2D>("fence");
                            temp[29] = Content.Load<Texture2D>("money");
                            temp[30] = Content.Load<Texture2D>("hpitem");
                            temp[31] = Content.Load<Texture2D>("ae");
                            temp[32] = Content.Load<Texture2D>("ee");
                            temp[33] = Content.Load<Texture2D>("se");
                            temp[34] = Content.Load<Texture2D>("weapon1");
                            temp[35] = Content.Load<Texture2D>("weapon2");
                            temp[36] = Content.Load<Texture2D>("weapon3");
                            temp[37] = Content.Load<Texture2D>("weapon4");
                            temp[38] = Content.Load<Texture2D>("weapon5");
                            temp[39] = Content.Load<Texture2D>("weapon6");
                            temp[40] = Content.Load<Texture2D>("weapon7");
                            temp[41] = Content.Load<Texture2D>("weapon8");
                            temp[42] = Content.Load<Texture2D>("black");
                            temp[43] = Content.Load<Texture2D>("special");

                            t = temp;
                        }
                        else if (playerType[0].Equals("perfectionist"))
                        {
                            // Perfectionist, like destroyer, gets 45 slots with special2 last.
                            temp = new Texture2D[45];
                            temp[0] = Content.Load<Texture2D>("shot");
                            temp[1] = Content.Load<Texture2D>("legs");
                            temp[2] = Content.Load<Texture2D>("legs2");
                            temp[3] = Content.Load<Texture2D>("blank");
                            temp[4] = Content.Load<Texture2D>("SwordPersonPerfectionist");
                            temp[5] = Content.Load<Texture2D>("SwordPerson2Perfectionist");
                            temp[6] = Content.Load<Texture2D>("e2");
                            temp[7] = Content.Load<Texture2D>("shot2");
                            temp[8] = Content.Load<Texture2D>("e1");
                            temp[9] = Content.Load<Texture2D>("shot3");
                            temp[10] = Content.Load<Texture2D>("SwordPerson3Perfectionist");
                            temp[11] = Content.Load<Texture2D>("Fire");
                            temp[12] = Content.Load<Texture2D>("SwordPerson4Perfectionist");
                            temp[13] = Content.Load<Texture2D>("e4");
                            temp[14] = Content.Load<Texture2D>("Zombie");
                            temp[15] = Content.Load<Texture2D>("shot4");
                            temp[16] = Content.Load<Texture2D>("shop");
                            temp[17] = Content.Load<Texture2D>("hpBar");
                            temp[18] = Content.Load<Texture2D>("energyturret");
                            temp[19] = Content.Load<Texture2D>("auraturret");
                            temp[20] = Content.Load<Texture2D>("spiritturret");
                            temp[21] = Content.Load<Texture2D>("SwordPerson5Perfectionist");
                            temp[22] = Content.Load<Texture2D>("e5");
                            temp[23] = Content.Load<Texture2D>("shot5");
                            temp[24] = Content.Load<Texture2D>("shot6");
                            temp[25] = Content.Load<Texture2D>("e6");
                            temp[26] = Content.Load<Texture2D>("shot7");
                            temp[27] = Content.Load<Texture2D>("background");
                            temp[28] = Content.Load<Texture2D>("fence");
                            temp[29] = Content.Load<Texture2D>("money");
                            temp[30] = Content.Load<Texture2D>("hpitem");
                            temp[31] = Content.Load<Texture2D>("ae");
                            temp[32] = Content.Load<Texture2D>("ee");
                            temp[33] = Content.Load<Texture2D>("se");
                            temp[34] = Content.Load<Texture2D>("weapon1");
                            temp[35] = Content.Load<Texture2D>("weapon2");
                            temp[36] = Content.Load<Texture2D>("weapon3");
                            temp[37] = Content.Load<Texture2D>("weapon4");
                            temp[38] = Content.Load<Texture2D>("weapon5");
                            temp[39] = Content.Load<Texture2D>("weapon6");
                            temp[40] = Content.Load<Texture2D>("weapon7");
                            temp[41] = Content.Load<Texture2D>("weapon8");
                            temp[42] = Content.Load<Texture2D>("black");
                            temp[43] = Content.Load<Texture2D>("special");
                            temp[44] = Content.Load<Texture2D>("special2");

                            t = temp;
                        }

                        // The fourth constructor argument is false when the Player is built for
                        // story play and true in survival setup. spawnNum is set again by every
                        // pad that joins: 40 for story, 50 for survival.
                        if (survivalMode == false)
                        {
                            // The Player carries PlayerIndex.One as its padNum. The B removal
                            // loops and the Start sorting both find it by that value.
                            players.Add(new Player(PlayerIndex.One, t, font, false, audioEngine, waveBank, soundBank, playerType[0]));
                            spawnNum = 40;
                        }
                        else if (survivalMode == true)
                        {
                            players.Add(new Player(PlayerIndex.One, t, font, true, audioEngine, waveBank, soundBank, playerType[0]));
                            spawnNum = 50;
                        }
                        // Setting chosePlayer stops this builder branch from firing twice for the
                        // same pad and stops Left and Right from changing the class. Setting
                        // playersReady matters in survival setup, which skips the ready step.
                        chosePlayer[0] = true;
                        playersReady[0] = true;
                        // prevPlayers gets the same object that was just appended. This keeps it
                        // in step with players by position, which the B removal loops rely on.
                        prevPlayers.Add(players[players.Count - 1]);

                        // The equip cue marks a successful join; the ready step below uses the
                        // same cue.
                        soundBank.PlayCue("equip");
                    }
                    else if (playersReady[0] == false)
                    {
                        // This is the first A on the player screen. The pad becomes ready, may now
                        // pick a class with Left and Right, and a second A builds it.
                        playersReady[0] = true;
                        soundBank.PlayCue("equip");
                    }
                }
            }
            else if ((pad1.IsButtonDown(Buttons.LeftThumbstickRight) && previouspad1.IsButtonUp(Buttons.LeftThumbstickRight) || pad1.IsButtonDown(Buttons.DPadRight) && previouspad1.IsButtonUp(Buttons.DPadRight)))
            {
                // On the control pages, Right and Left both flip between page one and page two, so
                // either direction works as a toggle.
                if (controls)
                {
                    soundBank.PlayCue("move");
                    // controls2 records which page is showing: false for controls, true for
                    // controls2.
                    if (controls2)
                    {
                        controls2 = false;
                        titleTex = Content.Load<Texture2D>("controls");
                    }
                    else
                    {

                        controls2 = true;
                        titleTex = Content.Load<Texture2D>("controls2");
                    }
                }
                else if (playersReady[0] == true && chosePlayer[0] == false)
                {
                    // Right steps the class forward: healer, warrior, perfectionist, destroyer,
                    // energizer, then healer again. Each step also swaps the preview from
                    // allTextures slots 51 to 55. Example: warrior goes to perfectionist with
                    // preview slot 53.
                    if (playerType[0].Equals("healer"))
                    {
                        playerType[0] = "warrior";
                        // Pad one's previews come from allTextures (healer 51, warrior 52,
                        // perfectionist 53, destroyer 54, energizer 55), while the other pads load
                        // theirs by name.
                        playerTypeTex[0] = allTextures[52];
                    }
                    else if (playerType[0].Equals("warrior"))
                    {
                        playerType[0] = "perfectionist";
                        playerTypeTex[0] = allTextures[53];
                    }
                    else if (playerType[0].Equals("perfectionist"))
                    {
                        playerType[0] = "destroyer";
                        playerTypeTex[0] = allTextures[54];
                    }
                    else if (playerType[0].Equals("destroyer"))
                    {
                        playerType[0] = "energizer";
                        playerTypeTex[0] = allTextures[55];
                    }
                    else if (playerType[0].Equals("energizer"))
                    {
                        // Energizer wraps to healer, so the five classes form a closed ring.
                        playerType[0] = "healer";
                        playerTypeTex[0] = allTextures[51];
                    }
                    // For pad one's Right, the move cue comes after the switch and sounds even if
                    // playerType held none of the five names.
                    soundBank.PlayCue("move");
                }
                else if (highscores == true)
                {
                    // On a high-score table, Right and Left both swap between the story and
                    // survival tables, re-reading the one that will be shown.
                    soundBank.PlayCue("move");
                    // survivalHighscores tells which table is showing now; the branch loads the
                    // other one, and the flip below records the change. Example: the flag is false
                    // on entry, so the first press shows the survival table read from
                    // TestContainer2 and leaves the flag true.
                    if (survivalHighscores == false)
                    {
                        // The survival table's image goes up even when its file cannot be read, in
                        // which case scoresSurvival keeps its earlier values.
                        titleTex = Content.Load<Texture2D>("highscoressurvival");
                        // Same guard as the story read: the device must be ready and MyFile2.txt
                        // must exist in TestContainer2.
                        if (saveDevice.IsReady)
                        {
                            // Check to see if the save exists.
                            if (saveDevice.FileExists("TestContainer2", "MyFile2.txt"))
                            {
                                // Load the data from the file.
                                saveDevice.Load("TestContainer2", "MyFile2.txt",
                                    delegate(Stream stream)
                                    {
                                        // The survival file has the same layout as the story one,
                                        // up to five lines with one whole number each, and fills
                                        // scoresSurvival instead of scores.
                                        using (StreamReader reader = new StreamReader(stream))
                                        {
                                            string[] strHighScores = new string[5];

                                            for (int i = 0; i < strHighScores.Length; i++)
                                            {
                                                // Missing lines come back null, exactly as in the
                                                // story read.
                                                strHighScores[i] = reader.ReadLine();
                                            }

                                            for (int i = 0; i < strHighScores.Length; i++)
                                            {
                                                // Null lines are skipped, so a three-line file
                                                // updates scoresSurvival[0] to [2] only.
                                                if (strHighScores[i] != null)
                                                    scoresSurvival[i] = int.Parse(strHighScores[i]);
                                            }
                                        }
                                    });

                            }
                        }
                    }
                    else if (survivalHighscores == true)
                    {
                        // Returning to the story table re-reads MyFile.txt, so it reflects the
                        // file as it is now, not as it was when the screen opened.
                        titleTex = Content.Load<Texture2D>("highscores");
                        if (saveDevice.IsReady)
                        {
                            // Check to see if the save exists.
                            if (saveDevice.FileExists("TestContainer", "MyFile.txt"))
                            {
                                // Load the data from the file.
                                saveDevice.Load("TestContainer", "MyFile.txt",
                                    delegate(Stream stream)
                                    {
                                        // This is the same five-line read into scores as when the
                                        // screen first opens.
                                        using (StreamReader reader = new StreamReader(stream))
                                        {
                                            string[] strHighScores = new string[5];

                                            for (int i = 0; i < strHighScores.Length; i++)
                                            {
                                                strHighScores[i] = reader.ReadLine();
                                            }

                                            for (int i = 0; i < strHighScores.Length; i++)
                                            {
                                                // As before, a non-numeric line throws from
                                                // int.Parse and a null line keeps the old slot
                                                // value.
                                                if (strHighScores[i] != null)
                                                    scores[i] = int.Parse(strHighScores[i]);
                                            }
                                        }
                                    });
                            }
                        }
                    }

                    // The flip comes after the loads, so the check above tests the table being
                    // left. Flipping first would reload the table that is already showing.
                    survivalHighscores = !survivalHighscores;
                }
            }
            else if ((pad1.IsButtonDown(Buttons.LeftThumbstickLeft) && previouspad1.IsButtonUp(Buttons.LeftThumbstickLeft) || pad1.IsButtonDown(Buttons.DPadLeft) && previouspad1.IsButtonUp(Buttons.DPadLeft)))
            {
                // Left on the control pages toggles exactly like Right; with only two pages, the
                // direction makes no difference.
                if (controls)
                {
                    soundBank.PlayCue("move");
                    // Whichever page is showing, the other one is loaded and controls2 is inverted
                    // to match.
                    if (controls2)
                    {
                        controls2 = false;
                        titleTex = Content.Load<Texture2D>("controls");
                    }
                    else
                    {

                        controls2 = true;
                        titleTex = Content.Load<Texture2D>("controls2");
                    }
                }
                else if (playersReady[0] == true && chosePlayer[0] == false)
                {
                    // Here the move cue plays before the switch, unlike pad one's Right handler;
                    // the order does not change the outcome.
                    soundBank.PlayCue("move");
                    // Left walks the class ring in reverse. Healer goes to energizer with preview
                    // slot 55, and energizer to destroyer with slot 54.
                    if (playerType[0].Equals("healer"))
                    {
                        playerType[0] = "energizer";
                        playerTypeTex[0] = allTextures[55];
                    }
                    else if (playerType[0].Equals("warrior"))
                    {
                        // Warrior steps back to healer and the slot-51 preview, undoing a single
                        // Right press.
                        playerType[0] = "healer";
                        playerTypeTex[0] = allTextures[51];
                    }
                    else if (playerType[0].Equals("perfectionist"))
                    {
                        playerType[0] = "warrior";
                        playerTypeTex[0] = allTextures[52];
                    }
                    else if (playerType[0].Equals("destroyer"))
                    {
                        playerType[0] = "perfectionist";
                        playerTypeTex[0] = allTextures[53];
                    }
                    else if (playerType[0].Equals("energizer"))
                    {
                        playerType[0] = "destroyer";
                        playerTypeTex[0] = allTextures[54];
                    }
                }
                else if (highscores == true)
                {
                    // The table swap on Left is the same as on Right: load the other table's image
                    // and file, then invert survivalHighscores.
                    soundBank.PlayCue("move");
                    if (survivalHighscores == false)
                    {
                        // Starting from the story table, Left also goes to the survival table,
                        // because the swap only toggles.
                        titleTex = Content.Load<Texture2D>("highscoressurvival");
                        if (saveDevice.IsReady)
                        {
                            // Check to see if the save exists.
                            if (saveDevice.FileExists("TestContainer2", "MyFile2.txt"))
                            {
                                // Load the data from the file.
                                saveDevice.Load("TestContainer2", "MyFile2.txt",
                                    delegate(Stream stream)
                                    {
                                        // This reads MyFile2.txt into scoresSurvival, up to five
                                        // lines.
                                        using (StreamReader reader = new StreamReader(stream))
                                        {
                                            string[] strHighScores = new string[5];

                                            for (int i = 0; i < strHighScores.Length; i++)
                                            {
                                                strHighScores[i] = reader.ReadLine();
                                            }

                                            for (int i = 0; i < strHighScores.Length; i++)
                                            {
                                                if (strHighScores[i] != null)
                                                    scoresSurvival[i] = int.Parse(strHighScores[i]);
                                            }
                                        }
                                    });

                            }
                        }
                    }
                    else if (survivalHighscores == true)
                    {
                        // Coming back from the survival table reloads the story image and
                        // MyFile.txt.
                        titleTex = Content.Load<Texture2D>("highscores");
                        if (saveDevice.IsReady)
                        {
                            // Check to see if the save exists.
                            if (saveDevice.FileExists("TestContainer", "MyFile.txt"))
                            {
                                // Load the data from the file.
                                saveDevice.Load("TestContainer", "MyFile.txt",
                                    delegate(Stream stream)
                                    {
                                        // This reads MyFile.txt into scores under the same null
                                        // and parse rules.
                                        using (StreamReader reader = new StreamReader(stream))
                                        {
                                            string[] strHighScores = new string[5];

                                            for (int i = 0; i < strHighScores.Length; i++)
                                            {
                                                strHighScores[i] = reader.ReadLine();
                                            }

                                            for (int i = 0; i < strHighScores.Length; i++)
                                            {
                                                if (strHighScores[i] != null)
                                                    scores[i] = int.Parse(strHighScores[i]);
                                            }
                                        }
                                    });
                            }
                        }
                    }

                    // The flag changes only after the load, keeping it in step with the image just
                    // set.
                    survivalHighscores = !survivalHighscores;
                }
            }
            else if (pad1.IsButtonDown(Buttons.B) && previouspad1.IsButtonUp(Buttons.B))
            {
                // B backs out one level. It checks the high-score table first, then the player
                // screen, then survival setup, then the control pages; on the bare menu it matches
                // nothing and does nothing.
                if (highscores)
                {
                    highscores = false;
                    // survivalHighscores is reset so the table always reopens on the story side,
                    // matching the image the menu's A loads.
                    survivalHighscores = false;
                    titleSelection = "Play";
                    // The cursor returns to Play with title1, as after every B that reaches the
                    // menu.
                    titleTex = Content.Load<Texture2D>("title1");
                    soundBank.PlayCue("hit");
                }
                else if (playerScreen == true)
                {
                    // On the player screen, B undoes one step at a time. A built Player is
                    // discarded first (the pad stays ready, so it can pick again), then readiness
                    // is dropped, and only a pad with neither flag leaves the screen.
                    if (chosePlayer[0])
                    {
                        // After a removal, p-- makes the loop check the same index again, since
                        // the next element has shifted into it, so consecutive matches are all
                        // removed.
                        for (int p = 0; p < players.Count; p++)
                        {
                            if (players[p].padNum == PlayerIndex.One)
                            {
                                // Remove takes the first element equal to this reference, which is
                                // the one at index p, because each Player object appears in
                                // players once.
                                players.Remove(players[p]);
                                // prevPlayers loses the entry at the same position, which assumes
                                // both lists still hold the players in the same order.
                                prevPlayers.Remove(prevPlayers[p]);
                                p--;
                            }
                        }
                        // playersReady stays true, so Left and Right can change the class and a
                        // single A rebuilds the Player.
                        chosePlayer[0] = false;
                        soundBank.PlayCue("hit");
                    }


                    else if (playersReady[0])
                    {
                        // A ready pad without a Player just becomes unready; the screen stays open
                        // for the other pads.
                        playersReady[0] = false;
                        soundBank.PlayCue("hit");
                    }
                    else
                    {
                        // Leaving the player screen resets all four slots, not just pad one's, and
                        // empties both lists, so everyone who had joined must join again.
                        playerScreen = false;
                        titleSelection = "Play";
                        soundBank.PlayCue("hit");
                        titleTex = Content.Load<Texture2D>("title1");
                        for (int i = 0; i < 4; i++)
                        {
                            // Every slot goes back to healer, the start of the class ring.
                            playerType[i] = "healer";
                            chosePlayer[i] = false;
                            playersReady[i] = false;
                        }
                        // The previews go back to each pad's heal image. Pad one's comes from
                        // allTextures slot 51 and the others are loaded by name; slot 2 takes
                        // p4playerheal and slot 3 takes p3playerheal.
                        playerTypeTex[0] = allTextures[51];
                        playerTypeTex[1] = Content.Load<Texture2D>("p2playerheal");
                        playerTypeTex[2] = Content.Load<Texture2D>("p4playerheal");
                        playerTypeTex[3] = Content.Load<Texture2D>("p3playerheal");
                        
                        // players and prevPlayers are both emptied, so their positions match again
                        // from the next join onward.
                        players.Clear();
                        prevPlayers.Clear();
                    }
                }
                else if (survivalMode == true)
                {
                    // Survival setup has two B steps. A ready pad drops both flags and its Player
                    // at once; a pad that is not ready leaves survival for the menu.
                    if (playersReady[0] == true)
                    {
                        playersReady[0] = false;
                        chosePlayer[0] = false;
                        // This uses the same index-and-back-up removal as on the player screen,
                        // matching on PlayerIndex.One.
                        for (int p = 0; p < players.Count; p++)
                        {
                            if (players[p].padNum == PlayerIndex.One)
                            {
                                players.Remove(players[p]);
                                prevPlayers.Remove(prevPlayers[p]);
                                p--;
                            }
                        }
                        soundBank.PlayCue("hit");
                    }
                    else
                    {
                        // Assigning playerScreen false here has no effect on its value, since this
                        // branch is reached only when playerScreen is already false.
                        playerScreen = false;
                        titleSelection = "Play";
                        soundBank.PlayCue("hit");
                        titleTex = Content.Load<Texture2D>("title1");
                        for (int i = 0; i < 4; i++)
                        {
                            playerType[i] = "healer";
                            chosePlayer[i] = false;
                            playersReady[i] = false;
                        }
                        playerTypeTex[0] = allTextures[51];
                        playerTypeTex[1] = Content.Load<Texture2D>("p2playerheal");
                        playerTypeTex[2] = Content.Load<Texture2D>("p4playerheal");
                        playerTypeTex[3] = Content.Load<Texture2D>("p3playerheal");
                        players.Clear();
                        prevPlayers.Clear();
                        // Clearing survivalMode reopens the menu guard, so up and down work again
                        // from the next press.
                        survivalMode = false;
                    }
                }
                else if (controls)
                {
                    // Closing the control pages also clears controls2, so the next visit opens on
                    // page one.
                    controls = false;
                    titleSelection = "Play";
                    titleTex = Content.Load<Texture2D>("title1");
                    soundBank.PlayCue("hit");
                    controls2 = false;
                }
            }
            else if (pad1.IsButtonDown(Buttons.Start))
            {
                // Start is tested only as held, with no comparison to the previous frame. It acts
                // only once this pad has built its Player and the list is not empty. Pads that are
                // only ready have no Player in players and are left out.
                if (players.Count > 0 && chosePlayer[0] == true)
                {
                    // pNew is a snapshot of the join order. The passes below overwrite players
                    // slot by slot, and reading from the snapshot keeps those overwrites from
                    // hiding an entry that has not been placed yet.
                    List<Player> pNew = new List<Player>();

                    for (int p = 0; p < players.Count; p++)
                    {
                        pNew.Add(players[p]);
                    }

                    // Players are placed in pad order, One first; each later pass puts its pad
                    // into the first slot not already holding a lower pad. Example: joined as
                    // Three then One, the One pass gives [One, One], and the Three pass sees only
                    // two players with One in slot 0 and writes slot 1, ending at [One, Three].
                    for (int p = 0; p < players.Count; p++)
                    {
                        if (pNew[p].padNum == PlayerIndex.One)
                        {

                            // Pad One, if present, always ends in slot 0.
                            players[0] = pNew[p];

                        }
                    }
                    // Pad Two goes to slot 1 when slot 0 already holds pad One, otherwise to slot
                    // 0.
                    for (int p = 0; p < players.Count; p++)
                    {
                        if (pNew[p].padNum == PlayerIndex.Two)
                        {
                            if (players[0].padNum == PlayerIndex.One)
                                players[1] = pNew[p];
                            else
                                players[0] = pNew[p];
                        }
                    }
                    // Pad Three takes slot 2 only when there are more than two players and slots 0
                    // and 1 hold One and Two. It takes slot 1 when slot 0 holds One or Two, and
                    // slot 0 otherwise.
                    for (int p = 0; p < players.Count; p++)
                    {
                        if (pNew[p].padNum == PlayerIndex.Three)
                        {
                            if (players.Count > 2 && players[0].padNum == PlayerIndex.One && players[1].padNum == PlayerIndex.Two)
                                players[2] = pNew[p];
                            else if (players[0].padNum == PlayerIndex.One || players[0].padNum == PlayerIndex.Two)
                                players[1] = pNew[p];
                            else
                                players[0] = pNew[p];
                        }
                    }
                    // Pad Four's tests check Count before reading slot 2 or slot 1, so a short
                    // list is not read past its end. Example: joined as Four then Two, the Two
                    // pass writes slot 0, and the Four pass, with two players and Two in slot 0,
                    // writes slot 1, giving [Two, Four].
                    for (int p = 0; p < players.Count; p++)
                    {
                        if (pNew[p].padNum == PlayerIndex.Four)
                        {
                            if (players.Count > 3 && players[2].padNum == PlayerIndex.Three)
                                players[3] = pNew[p];
                            else if ((players.Count > 2 && players[1].padNum == PlayerIndex.Two) || (players.Count > 2 && players[1].padNum == PlayerIndex.Three))
                                players[2] = pNew[p];
                            else if (players[0].padNum == PlayerIndex.One || players[0].padNum == PlayerIndex.Two || players[0].padNum == PlayerIndex.Three)
                                players[1] = pNew[p];
                            else
                                players[0] = pNew[p];
                        }
                    }

                    // Both screen flags are cleared once the list is sorted. prevPlayers is not
                    // reordered and keeps the join order.
                    titleScreen = false;
                    playerScreen = false;

                    // Story play sets story and starts the ZombieStory song; survival leaves story
                    // as it is and starts zombiebattle.
                    if (survivalMode == false)
                    {
                        story = true;
                        music = Content.Load<Song>("ZombieStory");
                        // Stopping first ends whatever song was playing before the new one starts
                        // from the beginning.
                        MediaPlayer.Stop();
                        MediaPlayer.Play(music);
                    }
                    else
                    {
                        music = Content.Load<Song>("zombiebattle");
                        MediaPlayer.Stop();
                        MediaPlayer.Play(music);
                    }
                    // The select cue plays for both modes once play has been set up.
                    soundBank.PlayCue("select");
                }
            }


            // Pad two runs the same handling with its own previous state. Because it is checked
            // after pad one, it sees any flags pad one changed in this call. Example: both pads
            // pressing down together move the cursor from Play to Survival and then to Controls.
            if (pad2.IsButtonDown(Buttons.LeftThumbstickDown) && previouspad2.IsButtonUp(Buttons.LeftThumbstickDown) || pad2.IsButtonDown(Buttons.DPadDown) && previouspad2.IsButtonUp(Buttons.DPadDown))
            {
                // This guard reads the same shared flags, so a screen pad one just opened also
                // blocks pad two's cursor.
                if (playerScreen == false && highscores == false && survivalMode == false && controls == false)
                {
                    // Pad two walks the same five-entry ring as pad one and shares titleSelection
                    // with it.
                    if (titleSelection.Equals("Play"))
                    {
                        titleSelection = "Survival";
                        titleTex = Content.Load<Texture2D>("title2");
                    }
                    else if (titleSelection.Equals("Survival"))
                    {
                        titleSelection = "Controls";
                        titleTex = Content.Load<Texture2D>("title3");
                    }
                    else if (titleSelection.Equals("Controls"))
                    {
                        titleSelection = "High-Scores";
                        titleTex = Content.Load<Texture2D>("title4");
                    }
                    else if (titleSelection.Equals("High-Scores"))
                    {
                        titleSelection = "Exit";
                        titleTex = Content.Load<Texture2D>("title5");
                    }
                    else if (titleSelection.Equals("Exit"))
                    {
                        // Exit wraps to Play for pad two as well.
                        titleSelection = "Play";
                        titleTex = Content.Load<Texture2D>("title1");
                    }

                    // The move cue sounds once for each accepted press from this pad.
                    soundBank.PlayCue("move");
                }
            }
            else if (pad2.IsButtonDown(Buttons.LeftThumbstickUp) && previouspad2.IsButtonUp(Buttons.LeftThumbstickUp) || pad2.IsButtonDown(Buttons.DPadUp) && previouspad2.IsButtonUp(Buttons.DPadUp))
            {
                // Pad two's up press walks the ring in reverse, exactly as pad one's does.
                if (playerScreen == false && highscores == false && survivalMode == false && controls == false)
                {
                    if (titleSelection.Equals("Play"))
                    {
                        // Play goes up to Exit with title5.
                        titleSelection = "Exit";
                        titleTex = Content.Load<Texture2D>("title5");
                    }
                    else if (titleSelection.Equals("Survival"))
                    {
                        titleSelection = "Play";
                        titleTex = Content.Load<Texture2D>("title1");
                    }
                    else if (titleSelection.Equals("Controls"))
                    {
                        titleSelection = "Survival";
                        titleTex = Content.Load<Texture2D>("title2");
                    }
                    else if (titleSelection.Equals("High-Scores"))
                    {
                        titleSelection = "Controls";
                        titleTex = Content.Load<Texture2D>("title3");
                    }
                    else if (titleSelection.Equals("Exit"))
                    {
                        titleSelection = "High-Scores";
                        titleTex = Content.Load<Texture2D>("title4");
                    }

                    // An up press is ignored silently while any screen is open.
                    soundBank.PlayCue("move");
                }
            }
            else if (pad2.IsButtonDown(Buttons.A) && previouspad2.IsButtonUp(Buttons.A))
            {
                // Pad two's A on the bare menu carries out the same five entries as pad one's.
                if (playerScreen == false && highscores == false && survivalMode == false && controls == false)
                {
                    if (titleSelection.Equals("Play"))
                    {
                        // Any pad can open the player screen; the screen then waits for each pad
                        // to ready and pick.
                        playerScreen = true;
                        titleTex = Content.Load<Texture2D>("playerScreen");
                    }
                    else if (titleSelection.Equals("Survival"))
                    {
                        // Trial mode refuses survival for pad two too, keeping Survival
                        // highlighted so the select cue is held back.
                        if (Guide.IsTrialMode == true)
                        {
                            soundBank.PlayCue("hit");
                        }
                        else
                        {
                            // An accepted survival choice resets the cursor and marks survival
                            // setup with survivalMode.
                            titleSelection = "Play";
                            survivalMode = true;
                            titleTex = Content.Load<Texture2D>("playerScreen");
                        }
                    }
                    else if (titleSelection.Equals("Controls"))
                    {
                        // Pad two opens the controls on page one and leaves controls2 as it is.
                        titleSelection = "Play";
                        titleTex = Content.Load<Texture2D>("controls");
                        controls = true;
                    }
                    else if (titleSelection.Equals("High-Scores"))
                    {
                        // Pad two opening the high scores shows the story table first and re-reads
                        // its file.
                        titleSelection = "Play";
                        highscores = true;
                        titleTex = Content.Load<Texture2D>("highscores");


                        // The same readiness and existence checks guard the read; without them
                        // scores keeps its earlier values.
                        if (saveDevice.IsReady)
                        {
                            // Check to see if the save exists.
                            if (saveDevice.FileExists("TestContainer", "MyFile.txt"))
                            {
                                // Load the data from the file.
                                saveDevice.Load("TestContainer", "MyFile.txt",
                                    delegate(Stream stream)
                                    {
                                        // The reader and the stream it wraps are disposed when the
                                        // using block ends.
                                        using (StreamReader reader = new StreamReader(stream))
                                        {
                                            string[] strHighScores = new string[5];

                                            for (int i = 0; i < strHighScores.Length; i++)
                                            {
                                                // Fewer than five lines leave nulls rather than
                                                // throwing.
                                                strHighScores[i] = reader.ReadLine();
                                            }

                                            for (int i = 0; i < strHighScores.Length; i++)
                                            {
                                                // Only non-null lines are parsed into scores.
                                                if (strHighScores[i] != null)
                                                    scores[i] = int.Parse(strHighScores[i]);
                                            }
                                        }
                                    });
                            }
                        }
                    }
                    else if (titleSelection.Equals("Exit"))
                    {
                        // Pad two's Exit also asks the game to close, and the rest of this call
                        // still runs.
                        this.Exit();
                    }

                    // As for pad one, only a refused survival choice in trial mode skips the
                    // select cue.
                    if (Guide.IsTrialMode == true && titleSelection.Equals("Survival"))
                    {
                    }
                    else
                    {
                        soundBank.PlayCue("select");
                    }

                }
                else if (controls == false && highscores == false)
                {
                    // Pad two joins through slot index 1 of the shared arrays. It builds at once
                    // in survival setup, or on a second A after readying on the player screen.
                    if (playersReady[1] == true && chosePlayer[1] == false || survivalMode == true && chosePlayer[1] == false)
                    {

                        // Pad two's sets use the p2-prefixed SwordPerson images in the five class
                        // slots; every shared slot is the same as pad one's.
                        if (playerType[1].Equals("healer"))
                        {
                            // Pad two's healer set has 44 slots.
                            temp = new Texture2D[44];
                            temp[0] = Content.Load<Texture2D>("shot");
                            temp[1] = Content.Load<Texture2D>("legs");
                            temp[2] = Content.Load<Texture2D>("legs2");
                            temp[3] = Content.Load<Texture2D>("blank");
                            temp[4] = Content.Load<Texture2D>("p2SwordPerson");
                            temp[5] = Content.Load<Texture2D>("p2SwordPerson2");
                            temp[6] = Content.Load<Texture2D>("e2");
                            temp[7] = Content.Load<Texture2D>("shot2");
                            temp[8] = Content.Load<Texture2D>("e1");
                            temp[9] = Content.Load<Texture2D>("shot3");
                            temp[10] = Content.Load<Texture2D>("p2SwordPerson3");
                            temp[11] = Content.Load<Texture2D>("Fire");
                            temp[12] = Content.Load<Texture2D>("p2SwordPerson4");
                            temp[13] = Content.Load<Texture2D>("e4");
                            temp[14] = Content.Load<Texture2D>("Zombie");
                            temp[15] = Content.Load<Texture2D>("shot4");
                            temp[16] = Content.Load<Texture2D>("shop");
                            temp[17] = Content.Load<Texture2D>("hpBar");
                            temp[18] = Content.Load<Texture2D>("energyturret");
                            temp[19] = Content.Load<Texture2D>("auraturret");
                            temp[20] = Content.Load<Texture2D>("spiritturret");
                            temp[21] = Content.Load<Texture2D>("p2SwordPerson5");
                            temp[22] = Content.Load<Texture2D>("e5");
                            temp[23] = Content.Load<Texture2D>("shot5");
                            temp[24] = Content.Load<Texture2D>("shot6");
                            temp[25] = Content.Load<Texture2D>("e6");
                            temp[26] = Content.Load<Texture2D>("shot7");
                            temp[27] = Content.Load<Texture2D>("background");
                            temp[28] = Content.Load<Texture2D>("fence");
                            temp[29] = Content.Load<Texture2D>("money");
                            temp[30] = Content.Load<Texture2D>("hpitem");
                            temp[31] = Content.Load<Texture2D>("ae");
                            temp[32] = Content.Load<Texture2D>("ee");
                            temp[33] = Content.Load<Texture2D>("se");
                            temp[34] = Content.Load<Texture2D>("weapon1");
                            temp[35] = Content.Load<Texture2D>("weapon2");
                            temp[36] = Content.Load<Texture2D>("weapon3");
                            temp[37] = Content.Load<Texture2D>("weapon4");
                            temp[38] = Content.Load<Texture2D>("weapon5");
                            temp[39] = Content.Load<Texture2D>("weapon6");
                            temp[40] = Content.Load<Texture2D>("weapon7");
                            temp[41] = Content.Load<Texture2D>("weapon8");
                            temp[42] = Content.Load<Texture2D>("black");
                            temp[43] = Content.Load<Texture2D>("special");

                            // The finished healer set becomes t for the constructor below.
                            t = temp;
                        }
                        else if (playerType[1].Equals("warrior"))
                        {
                            // Warrior for pad two puts p2 and Warrior images in slots 4, 5, 10, 12
                            // and 21.
                            temp = new Texture2D[44];
                            temp[0] = Content.Load<Texture2D>("shot");
                            temp[1] = Content.Load<Texture2D>("legs");
                            temp[2] = Content.Load<Texture2D>("legs2");
                            temp[3] = Content.Load<Texture2D>("blank");
                            temp[4] = Content.Load<Texture2D>("p2SwordPersonWarrior");
                            temp[5] = Content.Load<Texture2D>("p2SwordPerson2Warrior");
                            temp[6] = Content.Load<Texture2D>("e2");
                            temp[7] = Content.Load<Texture2D>("shot2");
                            temp[8] = Content.Load<Texture2D>("e1");
                            temp[9] = Content.Load<Texture2D>("shot3");
                            temp[10] = Content.Load<Texture2D>("p2SwordPerson3Warrior");
                            temp[11] = Content.Load<Texture2D>("Fire");
                            temp[12] = Content.Load<Texture2D>("p2SwordPerson4Warrior");
                            temp[13] = Content.Load<Texture2D>("e4");
                            temp[14] = Content.Load<Texture2D>("Zombie");
                            temp[15] = Content.Load<Texture2D>("shot4");
                            temp[16] = Content.Load<Texture2D>("shop");
                            temp[17] = Content.Load<Texture2D>("hpBar");
                            temp[18] = Content.Load<Texture2D>("energyturret");
                            temp[19] = Content.Load<Texture2D>("auraturret");
                            temp[20] = Content.Load<Texture2D>("spiritturret");
                            temp[21] = Content.Load<Texture2D>("p2SwordPerson5Warrior");
                            temp[22] = Content.Load<Texture2D>("e5");
                            temp[23] = Content.Load<Texture2D>("shot5");
                            temp[24] = Content.Load<Texture2D>("shot6");
                            temp[25] = Content.Load<Texture2D>("e6");
                            temp[26] = Content.Load<Texture2D>("shot7");
                            temp[27] = Content.Load<Texture2D>("background");
                            temp[28] = Content.Load<Texture2D>("fence");
                            temp[29] = Content.Load<Texture2D>("money");
                            temp[30] = Content.Load<Texture2D>("hpitem");
                            temp[31] = Content.Load<Texture2D>("ae");
                            temp[32] = Content.Load<Texture2D>("ee");
                            temp[33] = Content.Load<Texture2D>("se");
                            temp[34] = Content.Load<Texture2D>("weapon1");
                            temp[35] = Content.Load<Texture2D>("weapon2");
                            temp[36] = Content.Load<Texture2D>("weapon3");
                            temp[37] = Content.Load<Texture2D>("weapon4");
                            temp[38] = Content.Load<Texture2D>("weapon5");
                            temp[39] = Content.Load<Texture2D>("weapon6");
                            temp[40] = Content.Load<Texture2D>("weapon7");
                            temp[41] = Content.Load<Texture2D>("weapon8");
                            temp[42] = Content.Load<Texture2D>("black");
                            temp[43] = Content.Load<Texture2D>("special");

                            t = temp;
                        }
                        else if (playerType[1].Equals("destroyer"))
                        {
                            // For pad two, the destroyer array has 44 slots and no special2 entry,
                            // while pad one's destroyer set has 45. Only perfectionist reaches 45
                            // for this pad.
                            temp = new Texture2D[44];
                            temp[0] = Content.Load<Texture2D>("shot");
                            temp[1] = Content.Load<Texture2D>("legs");
                            temp[2] = Content.Load<Texture2D>("legs2");
                            temp[3] = Content.Load<Texture2D>("blank");
                            temp[4] = Content.Load<Texture2D>("p2SwordPersonDestroyer");
                            temp[5] = Content.Load<Texture2D>("p2SwordPerson2Destroyer");
                            temp[6] = Content.Load<Texture2D>("e2");
                            temp[7] = Content.Load<Texture2D>("shot2");
                            temp[8] = Content.Load<Texture2D>("e1");
                            temp[9] = Content.Load<Texture2D>("shot3");
                            temp[10] = Content.Load<Texture2D>("p2SwordPerson3Destroyer");
                            temp[11] = Content.Load<Texture2D>("Fire");
                            temp[12] = Content.Load<Texture2D>("p2SwordPerson4Destroyer");
                            temp[13] = Content.Load<Texture2D>("e4");
                            temp[14] = Content.Load<Texture2D>("Zombie");
                            temp[15] = Content.Load<Texture2D>("shot4");
                            temp[16] = Content.Load<Texture2D>("shop");
                            temp[17] = Content.Load<Texture2D>("hpBar");
                            temp[18] = Content.Load<Texture2D>("energyturret");
                            temp[19] = Content.Load<Texture2D>("auraturret");
                            temp[20] = Content.Load<Texture2D>("spiritturret");
                            temp[21] = Content.Load<Texture2D>("p2SwordPerson5Destroyer");
                            temp[22] = Content.Load<Texture2D>("e5");
                            temp[23] = Content.Load<Texture2D>("shot5");
                            temp[24] = Content.Load<Texture2D>("shot6");
                            temp[25] = Content.Load<Texture2D>("e6");
                            temp[26] = Content.Load<Texture2D>("shot7");
                            temp[27] = Content.Load<Texture2D>("background");
                            temp[28] = Content.Load<Texture2D>("fence");
                            temp[29] = Content.Load<Texture2D>("money");
                            temp[30] = Content.Load<Texture2D>("hpitem");
                            temp[31] = Content.Load<Texture2D>("ae");
                            temp[32] = Content.Load<Texture2D>("ee");
                            temp[33] = Content.Load<Texture2D>("se");
                            temp[34] = Content.Load<Texture2D>("weapon1");
                            temp[35] = Content.Load<Texture2D>("weapon2");
                            temp[36] = Content.Load<Texture2D>("weapon3");
                            temp[37] = Content.Load<Texture2D>("weapon4");
                            temp[38] = Content.Load<Texture2D>("weapon5");
                            temp[39] = Content.Load<Texture2D>("weapon6");
                            temp[40] = Content.Load<Texture2D>("weapon7");
                            temp[41] = Content.Load<Texture2D>("weapon8");
                            temp[42] = Content.Load<Texture2D>("black");
                            // Slot 43 is the last slot filled in pad two's destroyer set.
                            temp[43] = Content.Load<Texture2D>("special");

                            t = temp;
                        }
                        else if (playerType[1].Equals("energizer"))
                        {
                            // Energizer for pad two keeps the 44-slot layout.
                            temp = new Texture2D[44];
                            temp[0] = Content.Load<Texture2D>("shot");
                            temp[1] = Content.Load<Texture2D>("legs");
                            temp[2] = Content.Load<Texture2D>("legs2");
                            temp[3] = Content.Load<Texture2D>("blank");
                            temp[4] = Content.Load<Texture2D>("p2SwordPersonEnergizer");
                            temp[5] = Content.Load<Texture2D>("p2SwordPerson2Energizer");
                            temp[6] = Content.Load<Texture2D>("e2");
                            temp[7] = Content.Load<Texture2D>("shot2");
                            temp[8] = Content.Load<Texture2D>("e1");
                            temp[9] = Content.Load<Texture2D>("shot3");
                            temp[10] = Content.Load<Texture2D>("p2SwordPerson3Energizer");
                            temp[11] = Content.Load<Texture2D>("Fire");
                            temp[12] = Content.Load<Texture2D>("p2SwordPerson4Energizer");
                            temp[13] = Content.Load<Texture2D>("e4");
                            temp[14] = Content.Load<Texture2D>("Zombie");
                            temp[15] = Content.Load<Texture2D>("shot4");
                            temp[16] = Content.Load<Texture2D>("shop");
                            temp[17] = Content.Load<Texture2D>("hpBar");
                            temp[18] = Content.Load<Texture2D>("energyturret");
                            temp[19] = Content.Load<Texture2D>("auraturret");
                            temp[20] = Content.Load<Texture2D>("spiritturret");
                            temp[21] = Content.Load<Texture2D>("p2SwordPerson5Energizer");
                            temp[22] = Content.Load<Texture2D>("e5");
                            temp[23] = Content.Load<Texture2D>("shot5");
                            temp[24] = Content.Load<Texture2D>("shot6");
                            temp[25] = Content.Load<Texture2D>("e6");
                            temp[26] = Content.Load<Texture2D>("shot7");
                            temp[27] = Content.Load<Texture2D>("background");
                            temp[28] = Content.Load<Texture2D>("fence");
                            temp[29] = Content.Load<Texture2D>("money");
                            temp[30] = Content.Load<Texture2D>("hpitem");
                            temp[31] = Content.Load<Texture2D>("ae");
                            temp[32] = Content.Load<Texture2D>("ee");
                            temp[33] = Content.Load<Texture2D>("se");
                            temp[34] = Content.Load<Texture2D>("weapon1");
                            temp[35] = Content.Load<Texture2D>("weapon2");
                            temp[36] = Content.Load<Texture2D>("weapon3");
                            temp[37] = Content.Load<Texture2D>("weapon4");
                            temp[38] = Content.Load<Texture2D>("weapon5");
                            temp[39] = Content.Load<Texture2D>("weapon6");
                            temp[40] = Content.Load<Texture2D>("weapon7");
                            temp[41] = Content.Load<Texture2D>("weapon8");
                            temp[42] = Content.Load<Texture2D>("black");
                            temp[43] = Content.Load<Texture2D>("special");

                            t = temp;
                        }
                        else if (playerType[1].Equals("perfectionist"))
                        {
                            // Perfectionist for pad two has 45 slots, with special2 at index 44.
                            temp = new Texture2D[45];
                            temp[0] = Content.Load<Texture2D>("shot");
                            temp[1] = Content.Load<Texture2D>("legs");
                            temp[2] = Content.Load<Texture2D>("legs2");
                            temp[3] = Content.Load<Texture2D>("blank");
                            temp[4] = Content.Load<Texture2D>("p2SwordPersonPerfectionist");
                            temp[5] = Content.Load<Texture2D>("p2SwordPerson2Perfectionist");
                            temp[6] = Content.Load<Texture2D>("e2");
                            temp[7] = Content.Load<Texture2D>("shot2");
                            temp[8] = Content.Load<Texture2D>("e1");
                            temp[9] = Content.Load<Texture2D>("shot3");
                            temp[10] = Content.Load<Texture2D>("p2SwordPerson3Perfectionist");
                            temp[11] = Content.Load<Texture2D>("Fire");
                            temp[12] = Content.Load<Texture2D>("p2SwordPerson4Perfectionist");
                            temp[13] = Content.Load<Texture2D>("e4");
                            temp[14] = Content.Load<Texture2D>("Zombie");
                            temp[15] = Content.Load<Texture2D>("shot4");
                            temp[16] = Content.Load<Texture2D>("shop");
                            temp[17] = Content.Load<Texture2D>("hpBar");
                            temp[18] = Content.Load<Texture2D>("energyturret");
                            temp[19] = Content.Load<Texture2D>("auraturret");
                            temp[20] = Content.Load<Texture2D>("spiritturret");
                            temp[21] = Content.Load<Texture2D>("p2SwordPerson5Perfectionist");
                            temp[22] = Content.Load<Texture2D>("e5");
                            temp[23] = Content.Load<Texture2D>("shot5");
                            temp[24] = Content.Load<Texture2D>("shot6");
                            temp[25] = Content.Load<Texture2D>("e6");
                            temp[26] = Content.Load<Texture2D>("shot7");
                            temp[27] = Content.Load<Texture2D>("background");
                            temp[28] = Content.Load<Texture2D>("fence");
                            temp[29] = Content.Load<Texture2D>("money");
                            temp[30] = Content.Load<Texture2D>("hpitem");
                            temp[31] = Content.Load<Texture2D>("ae");
                            temp[32] = Content.Load<Texture2D>("ee");
                            temp[33] = Content.Load<Texture2D>("se");
                            temp[34] = Content.Load<Texture2D>("weapon1");
                            temp[35] = Content.Load<Texture2D>("weapon2");
                            temp[36] = Content.Load<Texture2D>("weapon3");
                            temp[37] = Content.Load<Texture2D>("weapon4");
                            temp[38] = Content.Load<Texture2D>("weapon5");
                            temp[39] = Content.Load<Texture2D>("weapon6");
                            temp[40] = Content.Load<Texture2D>("weapon7");
                            temp[41] = Content.Load<Texture2D>("weapon8");
                            temp[42] = Content.Load<Texture2D>("black");
                            temp[43] = Content.Load<Texture2D>("special");
                            // special2 fills the extra slot, as in pad one's perfectionist set.
                            temp[44] = Content.Load<Texture2D>("special2");

                            t = temp;
                        }

                        // The story or survival flag and the spawnNum value follow survivalMode,
                        // as for pad one.
                        if (survivalMode == false)
                        {
                            // The Player carries PlayerIndex.Two, which the B removal and the
                            // Start sorting look for.
                            players.Add(new Player(PlayerIndex.Two, t, font, false, audioEngine, waveBank, soundBank, playerType[1]));
                            spawnNum = 40;
                        }
                        else if (survivalMode == true)
                        {

                            players.Add(new Player(PlayerIndex.Two, t, font, true, audioEngine, waveBank, soundBank, playerType[1]));
                            spawnNum = 50;
                        }

                        // Setting both flags stops a repeat build and ends class cycling for pad
                        // two.
                        chosePlayer[1] = true;
                        playersReady[1] = true;
                        // The new Player is appended to prevPlayers as well, keeping both lists in
                        // the same order.
                        prevPlayers.Add(players[players.Count - 1]);

                        soundBank.PlayCue("equip");
                    }
                    else if (playersReady[1] == false)
                    {
                        // The first A on the player screen only readies pad two.
                        playersReady[1] = true;
                        soundBank.PlayCue("equip");
                    }
                }
            }
            else if ((pad2.IsButtonDown(Buttons.LeftThumbstickRight) && previouspad2.IsButtonUp(Buttons.LeftThumbstickRight) || pad2.IsButtonDown(Buttons.DPadRight) && previouspad2.IsButtonUp(Buttons.DPadRight)))
            {
                // Pad two toggles the control pages with Right exactly as pad one does.
                if (controls)
                {
                    soundBank.PlayCue("move");
                    // controls2 picks which page to show next, and the assignment inverts it.
                    if (controls2)
                    {
                        controls2 = false;
                        titleTex = Content.Load<Texture2D>("controls");
                    }
                    else
                    {

                        controls2 = true;
                        titleTex = Content.Load<Texture2D>("controls2");
                    }
                }
                else if (playersReady[1] == true && chosePlayer[1] == false)
                {
                    // Pad two's preview images are loaded by name, p2player followed by the class
                    // name (healer's is p2playerheal), instead of being read from allTextures as
                    // pad one's are.
                    soundBank.PlayCue("move");
                    // The forward order is the same ring: healer, warrior, perfectionist,
                    // destroyer, energizer.
                    if (playerType[1].Equals("healer"))
                    {
                        playerType[1] = "warrior";
                        playerTypeTex[1] = Content.Load<Texture2D>("p2playerwarrior");
                    }
                    else if (playerType[1].Equals("warrior"))
                    {
                        playerType[1] = "perfectionist";
                        playerTypeTex[1] = Content.Load<Texture2D>("p2playerperfectionist");
                    }
                    else if (playerType[1].Equals("perfectionist"))
                    {
                        playerType[1] = "destroyer";
                        playerTypeTex[1] = Content.Load<Texture2D>("p2playerdestroyer");
                    }
                    else if (playerType[1].Equals("destroyer"))
                    {
                        playerType[1] = "energizer";
                        playerTypeTex[1] = Content.Load<Texture2D>("p2playerenergizer");
                    }
                    else if (playerType[1].Equals("energizer"))
                    {
                        // Energizer wraps back to healer with p2playerheal.
                        playerType[1] = "healer";
                        playerTypeTex[1] = Content.Load<Texture2D>("p2playerheal");
                    }
                }
                else if (highscores == true)
                {
                    // Any pad can swap the high-score tables, since the table state is shared.
                    soundBank.PlayCue("move");
                    // If the story table is showing, switch to survival; the flip below then
                    // records the new side.
                    if (survivalHighscores == false)
                    {
                        titleTex = Content.Load<Texture2D>("highscoressurvival");
                        // The survival read needs the device ready and MyFile2.txt present in
                        // TestContainer2.
                        if (saveDevice.IsReady)
                        {
                            // Check to see if the save exists.
                            if (saveDevice.FileExists("TestContainer2", "MyFile2.txt"))
                            {
                                // Load the data from the file.
                                saveDevice.Load("TestContainer2", "MyFile2.txt",
                                    delegate(Stream stream)
                                    {
                                        // Up to five lines of MyFile2.txt are read into
                                        // scoresSurvival.
                                        using (StreamReader reader = new StreamReader(stream))
                                        {
                                            string[] strHighScores = new string[5];

                                            for (int i = 0; i < strHighScores.Length; i++)
                                            {
                                                strHighScores[i] = reader.ReadLine();
                                            }

                                            for (int i = 0; i < strHighScores.Length; i++)
                                            {
                                                // Null lines leave scoresSurvival as it was in those
                                                // slots.
                                                if (strHighScores[i] != null)
                                                    scoresSurvival[i] = int.Parse(strHighScores[i]);
                                            }
                                        }
                                    });

                            }
                        }
                    }
                    else if (survivalHighscores == true)
                    {
                        // Swapping back reloads the story image and MyFile.txt.
                        titleTex = Content.Load<Texture2D>("highscores");
                        if (saveDevice.IsReady)
                        {
                            // Check to see if the save exists.
                            if (saveDevice.FileExists("TestContainer", "MyFile.txt"))
                            {
                                // Load the data from the file.
                                saveDevice.Load("TestContainer", "MyFile.txt",
                                    delegate(Stream stream)
                                    {
                                        // This reads the story file into scores.
                                        using (StreamReader reader = new StreamReader(stream))
                                        {
                                            string[] strHighScores = new string[5];

                                            for (int i = 0; i < strHighScores.Length; i++)
                                            {
                                                strHighScores[i] = reader.ReadLine();
                                            }

                                            for (int i = 0; i < strHighScores.Length; i++)
                                            {
                                                if (strHighScores[i] != null)
                                                    scores[i] = int.Parse(strHighScores[i]);
                                            }
                                        }
                                    });
                            }
                        }
                    }

                    // The flag is inverted after the load, as in pad one's handler.
                    survivalHighscores = !survivalHighscores;
                }
            }
            else if ((pad2.IsButtonDown(Buttons.LeftThumbstickLeft) && previouspad2.IsButtonUp(Buttons.LeftThumbstickLeft) || pad2.IsButtonDown(Buttons.DPadLeft) && previouspad2.IsButtonUp(Buttons.DPadLeft)))
            {
                // Left on the control pages toggles the same way as Right.
                if (controls)
                {
                    soundBank.PlayCue("move");
                    if (controls2)
                    {
                        controls2 = false;
                        titleTex = Content.Load<Texture2D>("controls");
                    }
                    else
                    {

                        controls2 = true;
                        titleTex = Content.Load<Texture2D>("controls2");
                    }
                }
                else if (playersReady[1] == true && chosePlayer[1] == false)
                {
                    // For pad two, the move cue plays before the class changes.
                    soundBank.PlayCue("move");
                    // Left walks the ring in reverse. Healer goes to energizer and its
                    // p2playerenergizer preview.
                    if (playerType[1].Equals("healer"))
                    {
                        playerType[1] = "energizer";
                        playerTypeTex[1] = Content.Load<Texture2D>("p2playerenergizer");
                    }
                    else if (playerType[1].Equals("warrior"))
                    {
                        playerType[1] = "healer";
                        playerTypeTex[1] = Content.Load<Texture2D>("p2playerheal");
                    }
                    else if (playerType[1].Equals("perfectionist"))
                    {
                        playerType[1] = "warrior";
                        playerTypeTex[1] = Content.Load<Texture2D>("p2playerwarrior");
                    }
                    else if (playerType[1].Equals("destroyer"))
                    {
                        playerType[1] = "perfectionist";
                        playerTypeTex[1] = Content.Load<Texture2D>("p2playerperfectionist");
                    }
                    else if (playerType[1].Equals("energizer"))
                    {
                        // Energizer steps back to destroyer, completing the reverse walk.
                        playerType[1] = "destroyer";
                        playerTypeTex[1] = Content.Load<Texture2D>("p2playerdestroyer");
                    }
                }
                else if (highscores == true)
                {
                    // Left also swaps the high-score tables, by the same toggle.
                    soundBank.PlayCue("move");
                    if (survivalHighscores == false)
                    {
                        // The survival image and file are used when the story table was the one
                        // showing.
                        titleTex = Content.Load<Texture2D>("highscoressurvival");
                        if (saveDevice.IsReady)
                        {
                            // Check to see if the save exists.
                            if (saveDevice.FileExists("TestContainer2", "MyFile2.txt"))
                            {
                                // Load the data from the file.
                                saveDevice.Load("TestContainer2", "MyFile2.txt",
                                    delegate(Stream stream)
                                    {
                                        // This reads MyFile2.txt into scoresSurvival, five lines
                                        // at most.
                                        using (StreamReader reader = new StreamReader(stream))
                                        {
                                            string[] strHighScores = new string[5];

                                            for (int i = 0; i < strHighScores.Length; i++)
                                            {
                                                strHighScores[i] = reader.ReadLine();
                                            }

                                            for (int i = 0; i < strHighScores.Length; i++)
                                            {
                                                if (strHighScores[i] != null)
                                                    scoresSurvival[i] = int.Parse(strHighScores[i]);
                                            }
                                        }
                                    });

                            }
                        }
                    }
                    else if (survivalHighscores == true)
                    {
                        // The story table comes back with a fresh read of MyFile.txt.
                        titleTex = Content.Load<Texture2D>("highscores");
                        if (saveDevice.IsReady)
                        {
                            // Check to see if the save exists.
                            if (saveDevice.FileExists("TestContainer", "MyFile.txt"))
                            {
                                // Load the data from the file.
                                saveDevice.Load("TestContainer", "MyFile.txt",
                                    delegate(Stream stream)
                                    {
                                        // This reads the story file into scores with the same null
                                        // handling.
                                        using (StreamReader reader = new StreamReader(stream))
                                        {
                                            string[] strHighScores = new string[5];

                                            for (int i = 0; i < strHighScores.Length; i++)
                                            {
                                                strHighScores[i] = reader.ReadLine();
                                            }

                                            for (int i = 0; i < strHighScores.Length; i++)
                                            {
                                                if (strHighScores[i] != null)
                                                    scores[i] = int.Parse(strHighScores[i]);
                                            }
                                        }
                                    });
                            }
                        }
                    }

                    // The flag is inverted after the swap.
                    survivalHighscores = !survivalHighscores;
                }
            }
            else if (pad2.IsButtonDown(Buttons.B) && previouspad2.IsButtonUp(Buttons.B))
            {
                // Pad two's B checks screens in the same order as pad one's: high scores, player
                // screen, survival setup, controls.
                if (highscores)
                {
                    highscores = false;
                    // The table flag is reset so the next visit starts on the story side.
                    survivalHighscores = false;
                    titleSelection = "Play";
                    titleTex = Content.Load<Texture2D>("title1");
                    soundBank.PlayCue("hit");
                }
                else if (playerScreen == true)
                {
                    // Pad two's built Player is discarded first, leaving it ready to pick again.
                    if (chosePlayer[1])
                    {
                        // Matching on PlayerIndex.Two removes only pad two's entries, with p-- so
                        // a shifted element is still checked.
                        for (int p = 0; p < players.Count; p++)
                        {
                            if (players[p].padNum == PlayerIndex.Two)
                            {
                                players.Remove(players[p]);
                                // The prevPlayers entry at the same index is removed, relying on
                                // both lists sharing one order.
                                prevPlayers.Remove(prevPlayers[p]);
                                p--;
                            }
                        }
                        chosePlayer[1] = false;
                        soundBank.PlayCue("hit");
                    }


                    else if (playersReady[1])
                    {
                        // A ready pad two without a Player just becomes unready.
                        playersReady[1] = false;
                        soundBank.PlayCue("hit");
                    }
                    else
                    {
                        // Pad two leaving the player screen resets every slot and empties both
                        // lists, just as pad one leaving does.
                        playerScreen = false;
                        titleSelection = "Play";
                        soundBank.PlayCue("hit");
                        titleTex = Content.Load<Texture2D>("title1");
                        for (int i = 0; i < 4; i++)
                        {
                            playerType[i] = "healer";
                            chosePlayer[i] = false;
                            playersReady[i] = false;
                        }
                        // Previews return to the heal images for all four slots.
                        playerTypeTex[0] = allTextures[51];
                        playerTypeTex[1] = Content.Load<Texture2D>("p2playerheal");
                        playerTypeTex[2] = Content.Load<Texture2D>("p4playerheal");
                        playerTypeTex[3] = Content.Load<Texture2D>("p3playerheal");
                        players.Clear();
                        prevPlayers.Clear();
                    }
                }
                else if (survivalMode == true)
                {
                    // In survival setup, a ready pad two drops its flags and Player in one step.
                    if (playersReady[1] == true)
                    {
                        playersReady[1] = false;
                        chosePlayer[1] = false;
                        for (int p = 0; p < players.Count; p++)
                        {
                            // Only entries whose padNum is Two are removed.
                            if (players[p].padNum == PlayerIndex.Two)
                            {
                                players.Remove(players[p]);
                                prevPlayers.Remove(prevPlayers[p]);
                                p--;
                            }
                        }
                        soundBank.PlayCue("hit");
                    }
                    else
                    {
                        // A pad two that is not ready leaves survival setup for the menu and
                        // resets every slot.
                        playerScreen = false;
                        titleSelection = "Play";
                        soundBank.PlayCue("hit");
                        titleTex = Content.Load<Texture2D>("title1");
                        for (int i = 0; i < 4; i++)
                        {
                            playerType[i] = "healer";
                            chosePlayer[i] = false;
                            playersReady[i] = false;
                        }
                        playerTypeTex[0] = allTextures[51];
                        playerTypeTex[1] = Content.Load<Texture2D>("p2playerheal");
                        playerTypeTex[2] = Content.Load<Texture2D>("p4playerheal");
                        playerTypeTex[3] = Content.Load<Texture2D>("p3playerheal");
                        players.Clear();
                        prevPlayers.Clear();
                        // Clearing survivalMode reopens the menu guard for all pads.
                        survivalMode = false;
                    }
                }
                else if (controls)
                {
                    // Pad two clears controls2 before leaving the pages, so they reopen on page
                    // one.
                    controls = false;
                    controls2 = false;
                    titleSelection = "Play";
                    titleTex = Content.Load<Texture2D>("title1");
                    soundBank.PlayCue("hit");
                }
            }
            else if (pad2.IsButtonDown(Buttons.Start))
            {
                // Start on pad two needs pad two's own Player to exist; another pad's Player alone
                // is not enough for this branch.
                if (players.Count > 0 && chosePlayer[1] == true)
                {
                    // The snapshot keeps the join order readable while players is rewritten below.
                    List<Player> pNew = new List<Player>();

                    for (int p = 0; p < players.Count; p++)
                    {
                        pNew.Add(players[p]);
                    }

                    // Pad One goes to slot 0 first, if it joined.
                    for (int p = 0; p < players.Count; p++)
                    {
                        if (pNew[p].padNum == PlayerIndex.One)
                        {

                            players[0] = pNew[p];

                        }
                    }
                    // Pad Two goes to slot 1 after pad One, or to slot 0 when pad One is absent.
                    for (int p = 0; p < players.Count; p++)
                    {
                        if (pNew[p].padNum == PlayerIndex.Two)
                        {
                            if (players[0].padNum == PlayerIndex.One)
                                players[1] = pNew[p];
                            else
                                players[0] = pNew[p];
                        }
                    }
                    // Pad Three takes the first slot after whichever of One and Two are present.
                    for (int p = 0; p < players.Count; p++)
                    {

                        if (pNew[p].padNum == PlayerIndex.Three)
                        {
                            if (players.Count > 2 && players[0].padNum == PlayerIndex.One && players[1].padNum == PlayerIndex.Two)
                                players[2] = pNew[p];
                            else if (players[0].padNum == PlayerIndex.One || players[0].padNum == PlayerIndex.Two)
                                players[1] = pNew[p];
                            else
                                players[0] = pNew[p];
                        }
                    }
                    // Pad Four goes last, after the lower pads that joined. Example: joined as
                    // Two, Four, One, the passes give [One, Two, Four].
                    for (int p = 0; p < players.Count; p++)
                    {
                        if (pNew[p].padNum == PlayerIndex.Four)
                        {
                            if (players.Count > 3 && players[2].padNum == PlayerIndex.Three)
                                players[3] = pNew[p];
                            else if ((players.Count > 2 && players[1].padNum == PlayerIndex.Two) || (players.Count > 2 && players[1].padNum == PlayerIndex.Three))
                                players[2] = pNew[p];
                            else if (players[0].padNum == PlayerIndex.One || players[0].padNum == PlayerIndex.Two || players[0].padNum == PlayerIndex.Three)
                                players[1] = pNew[p];
                            else
                                players[0] = pNew[p];
                        }
                    }

                    // The screen flags are cleared once the players are in pad order.
                    titleScreen = false;
                    playerScreen = false;

                    // The music choice follows survivalMode, the same as for pad one.
                    if (survivalMode == false)
                    {
                        story = true;
                        music = Content.Load<Song>("ZombieStory");
                        MediaPlayer.Stop();
                        MediaPlayer.Play(music);
                    }
                    else
                    {
                        music = Content.Load<Song>("zombiebattle");
                        MediaPlayer.Stop();
                        MediaPlayer.Play(music);
                    }
                    // The select cue confirms the start.
                    soundBank.PlayCue("select");
                }
            }

            // Pad three (PlayerIndex.Three) runs the same handling through slot index 2 of the
            // shared arrays, and its class images carry the p4 prefix. It is checked after pads
            // one and two, so it sees their changes from this call.
            if (pad3.IsButtonDown(Buttons.LeftThumbstickDown) && previouspad3.IsButtonUp(Buttons.LeftThumbstickDown) || pad3.IsButtonDown(Buttons.DPadDown) && previouspad3.IsButtonUp(Buttons.DPadDown))
            {
                // The cursor moves only while no screen is open, whichever pad presses.
                if (playerScreen == false && highscores == false && survivalMode == false && controls == false)
                {
                    // The same Play, Survival, Controls, High-Scores, Exit ring applies.
                    if (titleSelection.Equals("Play"))
                    {
                        titleSelection = "Survival";
                        titleTex = Content.Load<Texture2D>("title2");
                    }
                    else if (titleSelection.Equals("Survival"))
                    {
                        titleSelection = "Controls";
                        titleTex = Content.Load<Texture2D>("title3");
                    }
                    else if (titleSelection.Equals("Controls"))
                    {
                        titleSelection = "High-Scores";
                        titleTex = Content.Load<Texture2D>("title4");
                    }
                    else if (titleSelection.Equals("High-Scores"))
                    {
                        titleSelection = "Exit";
                        titleTex = Content.Load<Texture2D>("title5");
                    }
                    else if (titleSelection.Equals("Exit"))
                    {
                        titleSelection = "Play";
                        titleTex = Content.Load<Texture2D>("title1");
                    }

                    // The move cue sounds for each accepted down press from pad three.
                    soundBank.PlayCue("move");
                }
            }
            else if (pad3.IsButtonDown(Buttons.LeftThumbstickUp) && previouspad3.IsButtonUp(Buttons.LeftThumbstickUp) || pad3.IsButtonDown(Buttons.DPadUp) && previouspad3.IsButtonUp(Buttons.DPadUp))
            {
                // Pad three's up press mirrors its down press.
                if (playerScreen == false && highscores == false && survivalMode == false && controls == false)
                {
                    if (titleSelection.Equals("Play"))
                    {
                        titleSelection = "Exit";
                        titleTex = Content.Load<Texture2D>("title5");
                    }
                    else if (titleSelection.Equals("Survival"))
                    {
                        titleSelection = "Play";
                        titleTex = Content.Load<Texture2D>("title1");
                    }
                    else if (titleSelection.Equals("Controls"))
                    {
                        titleSelection = "Survival";
                        titleTex = Content.Load<Texture2D>("title2");
                    }
                    else if (titleSelection.Equals("High-Scores"))
                    {
                        titleSelection = "Controls";
                        titleTex = Content.Load<Texture2D>("title3");
                    }
                    else if (titleSelection.Equals("Exit"))
                    {
                        // Exit steps up to High-Scores and title4.
                        titleSelection = "High-Scores";
                        titleTex = Content.Load<Texture2D>("title4");
                    }

                    soundBank.PlayCue("move");
                }
            }
            else if (pad3.IsButtonDown(Buttons.A) && previouspad3.IsButtonUp(Buttons.A))
            {
                // Pad three's A on the bare menu triggers the same five actions.
                if (playerScreen == false && highscores == false && survivalMode == false && controls == false)
                {
                    if (titleSelection.Equals("Play"))
                    {
                        playerScreen = true;
                        titleTex = Content.Load<Texture2D>("playerScreen");
                    }
                    else if (titleSelection.Equals("Survival"))
                    {
                        // Trial mode refuses survival for pad three as well.
                        if (Guide.IsTrialMode == true)
                        {
                            soundBank.PlayCue("hit");
                        }
                        else
                        {
                            // The cursor resets and survival setup begins.
                            titleSelection = "Play";
                            survivalMode = true;
                            titleTex = Content.Load<Texture2D>("playerScreen");
                        }
                    }
                    else if (titleSelection.Equals("Controls"))
                    {
                        // The controls open on page one.
                        titleSelection = "Play";
                        titleTex = Content.Load<Texture2D>("controls");
                        controls = true;
                    }
                    else if (titleSelection.Equals("High-Scores"))
                    {
                        // The story table opens with a fresh read of MyFile.txt.
                        titleSelection = "Play";
                        highscores = true;
                        titleTex = Content.Load<Texture2D>("highscores");


                        // Without a ready device or an existing file, scores keeps its earlier
                        // contents.
                        if (saveDevice.IsReady)
                        {
                            // Check to see if the save exists.
                            if (saveDevice.FileExists("TestContainer", "MyFile.txt"))
                            {
                                // Load the data from the file.
                                saveDevice.Load("TestContainer", "MyFile.txt",
                                    delegate(Stream stream)
                                    {
                                        // The callback wraps the stream in a reader that is
                                        // disposed at the end of the block.
                                        using (StreamReader reader = new StreamReader(stream))
                                        {
                                            string[] strHighScores = new string[5];

                                            for (int i = 0; i < strHighScores.Length; i++)
                                            {
                                                // Up to five lines are read; missing ones come back
                                                // null.
                                                strHighScores[i] = reader.ReadLine();
                                            }

                                            for (int i = 0; i < strHighScores.Length; i++)
                                            {
                                                // Only non-null lines are parsed into scores.
                                                if (strHighScores[i] != null)
                                                    scores[i] = int.Parse(strHighScores[i]);
                                            }
                                        }
                                    });
                            }
                        }
                    }
                    else if (titleSelection.Equals("Exit"))
                    {
                        // Pad three's Exit asks the game to close; the rest of this call still
                        // runs.
                        this.Exit();
                    }

                    // The select cue is silenced only for a refused survival choice in trial mode.
                    if (Guide.IsTrialMode == true && titleSelection.Equals("Survival"))
                    {
                    }
                    else
                    {
                        soundBank.PlayCue("select");
                    }
                }

                else if (controls == false && highscores == false)
                {
                    // Pad three joins through slot index 2, building at once in survival setup or
                    // after readying on the player screen.
                    if (playersReady[2] == true && chosePlayer[2] == false || survivalMode == true && chosePlayer[2] == false)
                    {

                        // Pad three's texture sets put the p4-prefixed SwordPerson images in slots
                        // 4, 5, 10, 12 and 21.
                        if (playerType[2].Equals("healer"))
                        {
                            // The healer set for pad three has 44 slots.
                            temp = new Texture2D[44];
                            temp[0] = Content.Load<Texture2D>("shot");
                            temp[1] = Content.Load<Texture2D>("legs");
                            temp[2] = Content.Load<Texture2D>("legs2");
                            temp[3] = Content.Load<Texture2D>("blank");
                            temp[4] = Content.Load<Texture2D>("p4SwordPerson");
                            temp[5] = Content.Load<Texture2D>("p4SwordPerson2");
                            temp[6] = Content.Load<Texture2D>("e2");
                            temp[7] = Content.Load<Texture2D>("shot2");
                            temp[8] = Content.Load<Texture2D>("e1");
                            temp[9] = Content.Load<Texture2D>("shot3");
                            temp[10] = Content.Load<Texture2D>("p4SwordPerson3");
                            temp[11] = Content.Load<Texture2D>("Fire");
                            temp[12] = Content.Load<Texture2D>("p4SwordPerson4");
                            temp[13] = Content.Load<Texture2D>("e4");
                            temp[14] = Content.Load<Texture2D>("Zombie");
                            temp[15] = Content.Load<Texture2D>("shot4");
                            temp[16] = Content.Load<Texture2D>("shop");
                            temp[17] = Content.Load<Texture2D>("hpBar");
                            temp[18] = Content.Load<Texture2D>("energyturret");
                            temp[19] = Content.Load<Texture2D>("auraturret");
                            temp[20] = Content.Load<Texture2D>("spiritturret");
                            temp[21] = Content.Load<Texture2D>("p4SwordPerson5");
                            temp[22] = Content.Load<Texture2D>("e5");
                            temp[23] = Content.Load<Texture2D>("shot5");
                            temp[24] = Content.Load<Texture2D>("shot6");
                            temp[25] = Content.Load<Texture2D>("e6");
                            temp[26] = Content.Load<Texture2D>("shot7");
                            temp[27] = Content.Load<Texture2D>("background");
                            temp[28] = Content.Load<Texture2D>("fence");
                            temp[29] = Content.Load<Texture2D>("money");
                            temp[30] = Content.Load<Texture2D>("hpitem");
                            temp[31] = Content.Load<Texture2D>("ae");
                            temp[32] = Content.Load<Texture2D>("ee");
                            temp[33] = Content.Load<Texture2D>("se");
                            temp[34] = Content.Load<Texture2D>("weapon1");
                            temp[35] = Content.Load<Texture2D>("weapon2");
                            temp[36] = Content.Load<Texture2D>("weapon3");
                            temp[37] = Content.Load<Texture2D>("weapon4");
                            temp[38] = Content.Load<Texture2D>("weapon5");
                            temp[39] = Content.Load<Texture2D>("weapon6");
                            temp[40] = Content.Load<Texture2D>("weapon7");
                            temp[41] = Content.Load<Texture2D>("weapon8");
                            temp[42] = Content.Load<Texture2D>("black");
                            temp[43] = Content.Load<Texture2D>("special");

                            t = temp;
                        }
                        else if (playerType[2].Equals("warrior"))
                        {
                            // Warrior for pad three puts p4 and Warrior images in the class slots.
                            temp = new Texture2D[44];
                            temp[0] = Content.Load<Texture2D>("shot");
                            temp[1] = Content.Load<Texture2D>("legs");
                            temp[2] = Content.Load<Texture2D>("legs2");
                            temp[3] = Content.Load<Texture2D>("blank");
                            temp[4] = Content.Load<Texture2D>("p4SwordPersonWarrior");
                            temp[5] = Content.Load<Texture2D>("p4SwordPerson2Warrior");
                            temp[6] = Content.Load<Texture2D>("e2");
                            temp[7] = Content.Load<Texture2D>("shot2");
                            temp[8] = Content.Load<Texture2D>("e1");
                            temp[9] = Content.Load<Texture2D>("shot3");
                            temp[10] = Content.Load<Texture2D>("p4SwordPerson3Warrior");
                            temp[11] = Content.Load<Texture2D>("Fire");
                            temp[12] = Content.Load<Texture2D>("p4SwordPerson4Warrior");
                            temp[13] = Content.Load<Texture2D>("e4");
                            temp[14] = Content.Load<Texture2D>("Zombie");
                            temp[15] = Content.Load<Texture2D>("shot4");
                            temp[16] = Content.Load<Texture2D>("shop");
                            temp[17] = Content.Load<Texture2D>("hpBar");
                            temp[18] = Content.Load<Texture2D>("energyturret");
                            temp[19] = Content.Load<Texture2D>("auraturret");
                            temp[20] = Content.Load<Texture2D>("spiritturret");
                            temp[21] = Content.Load<Texture2D>("p4SwordPerson5Warrior");
                            temp[22] = Content.Load<Texture2D>("e5");
                            temp[23] = Content.Load<Texture2D>("shot5");
                            temp[24] = Content.Load<Texture2D>("shot6");
                            temp[25] = Content.Load<Texture2D>("e6");
                            temp[26] = Content.Load<Texture2D>("shot7");
                            temp[27] = Content.Load<Texture2D>("background");
                            temp[28] = Content.Load<Texture2D>("fence");
                            temp[29] = Content.Load<Texture2D>("money");
                            temp[30] = Content.Load<Texture2D>("hpitem");
                            temp[31] = Content.Load<Texture2D>("ae");
                            temp[32] = Content.Load<Texture2D>("ee");
                            temp[33] = Content.Load<Texture2D>("se");
                            temp[34] = Content.Load<Texture2D>("weapon1");
                            temp[35] = Content.Load<Texture2D>("weapon2");
                            temp[36] = Content.Load<Texture2D>("weapon3");
                            temp[37] = Content.Load<Texture2D>("weapon4");
                            temp[38] = Content.Load<Texture2D>("weapon5");
                            temp[39] = Content.Load<Texture2D>("weapon6");
                            temp[40] = Content.Load<Texture2D>("weapon7");
                            temp[41] = Content.Load<Texture2D>("weapon8");
                            temp[42] = Content.Load<Texture2D>("black");
                            temp[43] = Content.Load<Texture2D>("special");

                            t = temp;
                        }
                        else if (playerType[2].Equals("destroyer"))
                        {
                            // Pad three's destroyer set has 44 slots with no special2 entry, like
                            // pad two's.
                            temp = new Texture2D[44];
                            temp[0] = Content.Load<Texture2D>("shot");
                            temp[1] = Content.Load<Texture2D>("legs");
                            temp[2] = Content.Load<Texture2D>("legs2");
                            temp[3] = Content.Load<Texture2D>("blank");
                            temp[4] = Content.Load<Texture2D>("p4SwordPersonDestroyer");
                            temp[5] = Content.Load<Texture2D>("p4SwordPerson2Destroyer");
                            temp[6] = Content.Load<Texture2D>("e2");
                            temp[7] = Content.Load<Texture2D>("shot2");
                            temp[8] = Content.Load<Texture2D>("e1");
                            temp[9] = Content.Load<Texture2D>("shot3");
                            temp[10] = Content.Load<Texture2D>("p4SwordPerson3Destroyer");
                            temp[11] = Content.Load<Texture2D>("Fire");
                            temp[12] = Content.Load<Texture2D>("p4SwordPerson4Destroyer");
                            temp[13] = Content.Load<Texture2D>("e4");
                            temp[14] = Content.Load<Texture2D>("Zombie");
                            temp[15] = Content.Load<Texture2D>("shot4");
                            temp[16] = Content.Load<Texture2D>("shop");
                            temp[17] = Content.Load<Texture2D>("hpBar");
                            temp[18] = Content.Load<Texture2D>("energyturret");
                            temp[19] = Content.Load<Texture2D>("auraturret");
                            temp[20] = Content.Load<Texture2D>("spiritturret");
                            temp[21] = Content.Load<Texture2D>("p4SwordPerson5Destroyer");
                            temp[22] = Content.Load<Texture2D>("e5");
                            temp[23] = Content.Load<Texture2D>("shot5");
                            temp[24] = Content.Load<Texture2D>("shot6");
                            temp[25] = Content.Load<Texture2D>("e6");
                            temp[26] = Content.Load<Texture2D>("shot7");
                            temp[27] = Content.Load<Texture2D>("background");
                            temp[28] = Content.Load<Texture2D>("fence");
                            temp[29] = Content.Load<Texture2D>("money");
                            temp[30] = Content.Load<Texture2D>("hpitem");
                            temp[31] = Content.Load<Texture2D>("ae");
                            temp[32] = Content.Load<Texture2D>("ee");
                            temp[33] = Content.Load<Texture2D>("se");
                            temp[34] = Content.Load<Texture2D>("weapon1");
                            temp[35] = Content.Load<Texture2D>("weapon2");
                            temp[36] = Content.Load<Texture2D>("weapon3");
                            temp[37] = Content.Load<Texture2D>("weapon4");
                            temp[38] = Content.Load<Texture2D>("weapon5");
                            temp[39] = Content.Load<Texture2D>("weapon6");
                            temp[40] = Content.Load<Texture2D>("weapon7");
                            temp[41] = Content.Load<Texture2D>("weapon8");
                            temp[42] = Content.Load<Texture2D>("black");
                            temp[43] = Content.Load<Texture2D>("special");

                            t = temp;
                        }
                        else if (playerType[2].Equals("energizer"))
                        {
                            // Energizer for pad three has 44 slots.
                            temp = new Texture2D[44];
                            temp[0] = Content.Load<Texture2D>("shot");
                            temp[1] = Content.Load<Texture2D>("legs");
                            temp[2] = Content.Load<Texture2D>("legs2");
                            temp[3] = Content.Load<Texture2D>("blank");
                            temp[4] = Content.Load<Texture2D>("p4SwordPersonEnergizer");
                            temp[5] = Content.Load<Texture2D>("p4SwordPerson2Energizer");
                            temp[6] = Content.Load<Texture2D>("e2");
                            temp[7] = Content.Load<Texture2D>("shot2");
                            temp[8] = Content.Load<Texture2D>("e1");
                            temp[9] = Content.Load<Texture2D>("shot3");
                            temp[10] = Content.Load<Texture2D>("p4SwordPerson3Energizer");
                            temp[11] = Content.Load<Texture2D>("Fire");
                            temp[12] = Content.Load<Texture2D>("p4SwordPerson4Energizer");
                            temp[13] = Content.Load<Texture2D>("e4");
                            temp[14] = Content.Load<Texture2D>("Zombie");
                            temp[15] = Content.Load<Texture2D>("shot4");
                            temp[16] = Content.Load<Texture2D>("shop");
                            temp[17] = Content.Load<Texture2D>("hpBar");
                            temp[18] = Content.Load<Texture2D>("energyturret");
                            temp[19] = Content.Load<Texture2D>("auraturret");
                            temp[20] = Content.Load<Texture2D>("spiritturret");
                            temp[21] = Content.Load<Texture2D>("p4SwordPerson5Energizer");
                            temp[22] = Content.Load<Texture2D>("e5");
                            temp[23] = Content.Load<Texture2D>("shot5");
                            temp[24] = Content.Load<Texture2D>("shot6");
                            temp[25] = Content.Load<Texture2D>("e6");
                            temp[26] = Content.Load<Texture2D>("shot7");
                            temp[27] = Content.Load<Texture2D>("background");
                            temp[28] = Content.Load<Texture2D>("fence");
                            temp[29] = Content.Load<Texture2D>("money");
                            temp[30] = Content.Load<Texture2D>("hpitem");
                            temp[31] = Content.Load<Texture2D>("ae");
                            temp[32] = Content.Load<Texture2D>("ee");
                            temp[33] = Content.Load<Texture2D>("se");
                            temp[34] = Content.Load<Texture2D>("weapon1");
                            temp[35] = Content.Load<Texture2D>("weapon2");
                            temp[36] = Content.Load<Texture2D>("weapon3");
                            temp[37] = Content.Load<Texture2D>("weapon4");
                            temp[38] = Content.Load<Texture2D>("weapon5");
                            temp[39] = Content.Load<Texture2D>("weapon6");
                            temp[40] = Content.Load<Texture2D>("weapon7");
                            temp[41] = Content.Load<Texture2D>("weapon8");
                            temp[42] = Content.Load<Texture2D>("black");
                            temp[43] = Content.Load<Texture2D>("special");

                            t = temp;
                        }
                        else if (playerType[2].Equals("perfectionist"))
                        {
                            // Perfectionist for pad three has 45 slots, ending with special2.
                            temp = new Texture2D[45];
                            temp[0] = Content.Load<Texture2D>("shot");
                            temp[1] = Content.Load<Texture2D>("legs");
                            temp[2] = Content.Load<Texture2D>("legs2");
                            temp[3] = Content.Load<Texture2D>("blank");
                            temp[4] = Content.Load<Texture2D>("p4SwordPersonPerfectionist");
                            temp[5] = Content.Load<Texture2D>("p4SwordPerson2Perfectionist");
                            temp[6] = Content.Load<Texture2D>("e2");
                            temp[7] = Content.Load<Texture2D>("shot2");
                            temp[8] = Content.Load<Texture2D>("e1");
                            temp[9] = Content.Load<Texture2D>("shot3");
                            temp[10] = Content.Load<Texture2D>("p4SwordPerson3Perfectionist");
                            temp[11] = Content.Load<Texture2D>("Fire");
                            temp[12] = Content.Load<Texture2D>("p4SwordPerson4Perfectionist");
                            temp[13] = Content.Load<Texture2D>("e4");
                            temp[14] = Content.Load<Texture2D>("Zombie");
                            temp[15] = Content.Load<Texture2D>("shot4");
                            temp[16] = Content.Load<Texture2D>("shop");
                            temp[17] = Content.Load<Texture2D>("hpBar");
                            temp[18] = Content.Load<Texture2D>("energyturret");
                            temp[19] = Content.Load<Texture2D>("auraturret");
                            temp[20] = Content.Load<Texture2D>("spiritturret");
                            temp[21] = Content.Load<Texture2D>("p4SwordPerson5Perfectionist");
                            temp[22] = Content.Load<Texture2D>("e5");
                            temp[23] = Content.Load<Texture2D>("shot5");
                            temp[24] = Content.Load<Texture2D>("shot6");
                            temp[25] = Content.Load<Texture2D>("e6");
                            temp[26] = Content.Load<Texture2D>("shot7");
                            temp[27] = Content.Load<Texture2D>("background");
                            temp[28] = Content.Load<Texture2D>("fence");
                            temp[29] = Content.Load<Texture2D>("money");
                            temp[30] = Content.Load<Texture2D>("hpitem");
                            temp[31] = Content.Load<Texture2D>("ae");
                            temp[32] = Content.Load<Texture2D>("ee");
                            temp[33] = Content.Load<Texture2D>("se");
                            temp[34] = Content.Load<Texture2D>("weapon1");
                            temp[35] = Content.Load<Texture2D>("weapon2");
                            temp[36] = Content.Load<Texture2D>("weapon3");
                            temp[37] = Content.Load<Texture2D>("weapon4");
                            temp[38] = Content.Load<Texture2D>("weapon5");
                            temp[39] = Content.Load<Texture2D>("weapon6");
                            temp[40] = Content.Load<Texture2D>("weapon7");
                            temp[41] = Content.Load<Texture2D>("weapon8");
                            temp[42] = Content.Load<Texture2D>("black");
                            temp[43] = Content.Load<Texture2D>("special");
                            // special2 fills index 44.
                            temp[44] = Content.Load<Texture2D>("special2");

                            t = temp;
                        }

                        // Story or survival is passed on, and spawnNum is set, as for the other
                        // pads.
                        if (survivalMode == false)
                        {
                            // The Player carries PlayerIndex.Three, which the B loops and the
                            // Start sorting look for.
                            players.Add(new Player(PlayerIndex.Three, t, font, false, audioEngine, waveBank, soundBank, playerType[2]));
                            spawnNum = 40;
                        }
                        else if (survivalMode == true)
                        {
                            players.Add(new Player(PlayerIndex.Three, t, font, true, audioEngine, waveBank, soundBank, playerType[2]));
                            spawnNum = 50;
                        }

                        // Both flags are set so pad three cannot build twice and stops cycling its
                        // class.
                        chosePlayer[2] = true;
                        playersReady[2] = true;
                        // Appending to prevPlayers keeps it parallel with players.
                        prevPlayers.Add(players[players.Count - 1]);

                        soundBank.PlayCue("equip");
                    }
                    else if (playersReady[2] == false)
                    {
                        // The first A on the player screen readies pad three.
                        playersReady[2] = true;
                        soundBank.PlayCue("equip");
                    }
                }
            }
            else if ((pad3.IsButtonDown(Buttons.LeftThumbstickRight) && previouspad3.IsButtonUp(Buttons.LeftThumbstickRight) || pad3.IsButtonDown(Buttons.DPadRight) && previouspad3.IsButtonUp(Buttons.DPadRight)))
            {
                // Pad three toggles the control pages on Right.
                if (controls)
                {
                    soundBank.PlayCue("move");
                    if (controls2)
                    {
                        controls2 = false;
                        titleTex = Content.Load<Texture2D>("controls");
                    }
                    else
                    {

                        controls2 = true;
                        titleTex = Content.Load<Texture2D>("controls2");
                    }
                }
                else if (playersReady[2] == true && chosePlayer[2] == false)
                {
                    // Pad three's previews are loaded by name with the p4player prefix into
                    // playerTypeTex[2].
                    soundBank.PlayCue("move");
                    // The forward ring runs healer, warrior, perfectionist, destroyer, energizer.
                    if (playerType[2].Equals("healer"))
                    {
                        playerType[2] = "warrior";
                        playerTypeTex[2] = Content.Load<Texture2D>("p4playerwarrior");
                    }
                    else if (playerType[2].Equals("warrior"))
                    {
                        playerType[2] = "perfectionist";
                        playerTypeTex[2] = Content.Load<Texture2D>("p4playerperfectionist");
                    }
                    else if (playerType[2].Equals("perfectionist"))
                    {
                        playerType[2] = "destroyer";
                        playerTypeTex[2] = Content.Load<Texture2D>("p4playerdestroyer");
                    }
                    else if (playerType[2].Equals("destroyer"))
                    {
                        playerType[2] = "energizer";
                        playerTypeTex[2] = Content.Load<Texture2D>("p4playerenergizer");
                    }
                    else if (playerType[2].Equals("energizer"))
                    {
                        // Energizer wraps to healer with p4playerheal.
                        playerType[2] = "healer";
                        playerTypeTex[2] = Content.Load<Texture2D>("p4playerheal");
                    }
                }
                else if (highscores == true)
                {
                    // Right swaps the shared high-score tables for pad three too.
                    soundBank.PlayCue("move");
                    if (survivalHighscores == false)
                    {
                        // The survival side loads its image and then MyFile2.txt.
                        titleTex = Content.Load<Texture2D>("highscoressurvival");
                        if (saveDevice.IsReady)
                        {
                            // Check to see if the save exists.
                            if (saveDevice.FileExists("TestContainer2", "MyFile2.txt"))
                            {
                                // Load the data from the file.
                                saveDevice.Load("TestContainer2", "MyFile2.txt",
                                    delegate(Stream stream)
                                    {
                                        // This reads five lines at most into scoresSurvival.
                                        using (StreamReader reader = new StreamReader(stream))
                                        {
                                            string[] strHighScores = new string[5];

                                            for (int i = 0; i < strHighScores.Length; i++)
                                            {
                                                strHighScores[i] = reader.ReadLine();
                                            }

                                            for (int i = 0; i < strHighScores.Length; i++)
                                            {
                                                // Null lines are skipped, so those slots keep their
                                                // old values.
                                                if (strHighScores[i] != null)
                                                    scoresSurvival[i] = int.Parse(strHighScores[i]);
                                            }
                                        }
                                    });

                            }
                        }
                    }
                    else if (survivalHighscores == true)
                    {
                        // Swapping back re-reads the story file.
                        titleTex = Content.Load<Texture2D>("highscores");
                        if (saveDevice.IsReady)
                        {
                            // Check to see if the save exists.
                            if (saveDevice.FileExists("TestContainer", "MyFile.txt"))
                            {
                                // Load the data from the file.
                                saveDevice.Load("TestContainer", "MyFile.txt",
                                    delegate(Stream stream)
                                    {
                                        // This reads MyFile.txt into scores.
                                        using (StreamReader reader = new StreamReader(stream))
                                        {
                                            string[] strHighScores = new string[5];

                                            for (int i = 0; i < strHighScores.Length; i++)
                                            {
                                                strHighScores[i] = reader.ReadLine();
                                            }

                                            for (int i = 0; i < strHighScores.Length; i++)
                                            {
                                                if (strHighScores[i] != null)
                                                    scores[i] = int.Parse(strHighScores[i]);
                                            }
                                        }
                                    });
                            }
                        }
                    }

                    // The flag is inverted after the load.
                    survivalHighscores = !survivalHighscores;
                }
            }
            else if ((pad3.IsButtonDown(Buttons.LeftThumbstickLeft) && previouspad3.IsButtonUp(Buttons.LeftThumbstickLeft) || pad3.IsButtonDown(Buttons.DPadLeft) && previouspad3.IsButtonUp(Buttons.DPadLeft)))
            {
                // Left toggles the control pages, the same as Right.
                if (controls)
                {
                    soundBank.PlayCue("move");
                    if (controls2)
                    {
                        controls2 = false;
                        titleTex = Content.Load<Texture2D>("controls");
                    }
                    else
                    {

                        controls2 = true;
                        titleTex = Content.Load<Texture2D>("controls2");
                    }
                }
                else if (playersReady[2] == true && chosePlayer[2] == false)
                {
                    // The move cue plays before the class change.
                    soundBank.PlayCue("move");
                    // Left walks the ring in reverse. Healer goes to energizer with the
                    // p4playerenergizer preview.
                    if (playerType[2].Equals("healer"))
                    {
                        playerType[2] = "energizer";
                        playerTypeTex[2] = Content.Load<Texture2D>("p4playerenergizer");
                    }
                    else if (playerType[2].Equals("warrior"))
                    {
                        playerType[2] = "healer";
                        playerTypeTex[2] = Content.Load<Texture2D>("p4playerheal");
                    }
                    else if (playerType[2].Equals("perfectionist"))
                    {
                        playerType[2] = "warrior";
                        playerTypeTex[2] = Content.Load<Texture2D>("p4playerwarrior");
                    }
                    else if (playerType[2].Equals("destroyer"))
                    {
                        playerType[2] = "perfectionist";
                        playerTypeTex[2] = Content.Load<Texture2D>("p4playerperfectionist");
                    }
                    else if (playerType[2].Equals("energizer"))
                    {
                        // Energizer goes back to destroyer.
                        playerType[2] = "destroyer";
                        playerTypeTex[2] = Content.Load<Texture2D>("p4playerdestroyer");
                    }
                }
                else if (highscores == true)
                {
                    // Left swaps the high-score tables by the same toggle.
                    soundBank.PlayCue("move");
                    if (survivalHighscores == false)
                    {
                        titleTex = Content.Load<Texture2D>("highscoressurvival");
                        if (saveDevice.IsReady)
                        {
                            // Check to see if the save exists.
                            if (saveDevice.FileExists("TestContainer2", "MyFile2.txt"))
                            {
                                // Load the data from the file.
                                saveDevice.Load("TestContainer2", "MyFile2.txt",
                                    delegate(Stream stream)
                                    {
                                        // This reads the survival file into scoresSurvival.
                                        using (StreamReader reader = new StreamReader(stream))
                                        {
                                            string[] strHighScores = new string[5];

                                            for (int i = 0; i < strHighScores.Length; i++)
                                            {
                                                strHighScores[i] = reader.ReadLine();
                                            }

                                            for (int i = 0; i < strHighScores.Length; i++)
                                            {
                                                if (strHighScores[i] != null)
                                                    scoresSurvival[i] = int.Parse(strHighScores[i]);
                                            }
                                        }
                                    });

                            }
                        }
                    }
                    else if (survivalHighscores == true)
                    {
                        titleTex = Content.Load<Texture2D>("highscores");
                        if (saveDevice.IsReady)
                        {
                            // Check to see if the save exists.
                            if (saveDevice.FileExists("TestContainer", "MyFile.txt"))
                            {
                                // Load the data from the file.
                                saveDevice.Load("TestContainer", "MyFile.txt",
                                    delegate(Stream stream)
                                    {
                                        // This reads the story file into scores.
                                        using (StreamReader reader = new StreamReader(stream))
                                        {
                                            string[] strHighScores = new string[5];

                                            for (int i = 0; i < strHighScores.Length; i++)
                                            {
                                                strHighScores[i] = reader.ReadLine();
                                            }

                                            for (int i = 0; i < strHighScores.Length; i++)
                                            {
                                                if (strHighScores[i] != null)
                                                    scores[i] = int.Parse(strHighScores[i]);
                                            }
                                        }
                                    });
                            }
                        }
                    }

                    // The flag is inverted after the swap.
                    survivalHighscores = !survivalHighscores;
                }
            }
            else if (pad3.IsButtonDown(Buttons.B) && previouspad3.IsButtonUp(Buttons.B))
            {
                // Pad three's B walks back through the screens in the same order as the other
                // pads.
                if (highscores)
                {
                    highscores = false;
                    // Reopening the table will start on the story side.
                    survivalHighscores = false;
                    titleSelection = "Play";
                    titleTex = Content.Load<Texture2D>("title1");
                    soundBank.PlayCue("hit");
                }
                else if (playerScreen == true)
                {
                    // Pad three's built Player is removed first, leaving the pad ready.
                    if (chosePlayer[2])
                    {
                        // Matching on PlayerIndex.Three, with p-- after each removal so a shifted
                        // element is still checked.
                        for (int p = 0; p < players.Count; p++)
                        {
                            if (players[p].padNum == PlayerIndex.Three)
                            {
                                players.Remove(players[p]);
                                // The prevPlayers entry at the matching position goes too.
                                prevPlayers.Remove(prevPlayers[p]);
                                p--;
                            }
                        }
                        chosePlayer[2] = false;
                        soundBank.PlayCue("hit");
                    }


                    else if (playersReady[2])
                    {
                        // A ready pad three without a Player becomes unready.
                        playersReady[2] = false;
                        soundBank.PlayCue("hit");
                    }
                    else
                    {
                        // Leaving the player screen resets every slot and both lists.
                        playerScreen = false;
                        titleSelection = "Play";
                        soundBank.PlayCue("hit");
                        titleTex = Content.Load<Texture2D>("title1");
                        for (int i = 0; i < 4; i++)
                        {
                            playerType[i] = "healer";
                            chosePlayer[i] = false;
                            playersReady[i] = false;
                        }
                        // Previews return to the heal images; pad three's own slot gets
                        // p4playerheal.
                        playerTypeTex[0] = allTextures[51];
                        playerTypeTex[1] = Content.Load<Texture2D>("p2playerheal");
                        playerTypeTex[2] = Content.Load<Texture2D>("p4playerheal");
                        playerTypeTex[3] = Content.Load<Texture2D>("p3playerheal");
                        players.Clear();
                        prevPlayers.Clear();
                    }
                }
                else if (survivalMode == true)
                {
                    // In survival setup, a ready pad three drops both flags and its Player
                    // together.
                    if (playersReady[2] == true)
                    {
                        chosePlayer[2] = false;
                        playersReady[2] = false;
                        // Entries whose padNum is Three are removed; p-- rechecks the shifted
                        // slot.
                        for (int p = 0; p < players.Count; p++)
                        {
                            if (players[p].padNum == PlayerIndex.Three)
                            {
                                players.Remove(players[p]);
                                prevPlayers.Remove(prevPlayers[p]);
                                p--;
                            }
                        }
                        soundBank.PlayCue("hit");
                    }
                    else
                    {
                        // A pad three that is not ready leaves survival setup and resets every
                        // slot.
                        playerScreen = false;
                        titleSelection = "Play";
                        soundBank.PlayCue("hit");
                        titleTex = Content.Load<Texture2D>("title1");
                        for (int i = 0; i < 4; i++)
                        {
                            playerType[i] = "healer";
                            chosePlayer[i] = false;
                            playersReady[i] = false;
                        }
                        playerTypeTex[0] = allTextures[51];
                        playerTypeTex[1] = Content.Load<Texture2D>("p2playerheal");
                        playerTypeTex[2] = Content.Load<Texture2D>("p4playerheal");
                        playerTypeTex[3] = Content.Load<Texture2D>("p3playerheal");
                        players.Clear();
                        prevPlayers.Clear();
                        // Clearing survivalMode reopens the menu guard.
                        survivalMode = false;
                    }
                }
                else if (controls)
                {
                    // Closing the controls clears both page flags.
                    controls = false;
                    controls2 = false;
                    titleSelection = "Play";
                    titleTex = Content.Load<Texture2D>("title1");
                    soundBank.PlayCue("hit");
                }
            }
            else if (pad3.IsButtonDown(Buttons.Start))
            {
                // Pad three's Start needs its own built Player.
                if (players.Count > 0 && chosePlayer[2] == true)
                {
                    // The join-order snapshot lets the passes rewrite players safely.
                    List<Player> pNew = new List<Player>();

                    for (int p = 0; p < players.Count; p++)
                    {
                        pNew.Add(players[p]);
                    }

                    // Pad One is placed in slot 0 first.
                    for (int p = 0; p < players.Count; p++)
                    {
                        if (pNew[p].padNum == PlayerIndex.One)
                        {

                            players[0] = pNew[p];

                        }
                    }
                    // Pad Two follows in slot 1, or slot 0 when pad One is absent.
                    for (int p = 0; p < players.Count; p++)
                    {
                        if (pNew[p].padNum == PlayerIndex.Two)
                        {
                            if (players[0].padNum == PlayerIndex.One)
                                players[1] = pNew[p];
                            else
                                players[0] = pNew[p];
                        }
                    }
                    // Pad Three takes the first slot after any of One and Two that are present.
                    // Example: joined as Three then Two, the result is [Two, Three].
                    for (int p = 0; p < players.Count; p++)
                    {
                        if (pNew[p].padNum == PlayerIndex.Three)
                        {
                            if (players.Count > 2 && players[0].padNum == PlayerIndex.One && players[1].padNum == PlayerIndex.Two)
                                players[2] = pNew[p];
                            else if (players[0].padNum == PlayerIndex.One || players[0].padNum == PlayerIndex.Two)
                                players[1] = pNew[p];
                            else
                                players[0] = pNew[p];
                        }
                    }
                    // Pad Four is placed last.
                    for (int p = 0; p < players.Count; p++)
                    {
                        if (pNew[p].padNum == PlayerIndex.Four)
                        {
                            if (players.Count > 3 && players[2].padNum == PlayerIndex.Three)
                                players[3] = pNew[p];
                            else if ((players.Count > 2 && players[1].padNum == PlayerIndex.Two) || (players.Count > 2 && players[1].padNum == PlayerIndex.Three))
                                players[2] = pNew[p];
                            else if (players[0].padNum == PlayerIndex.One || players[0].padNum == PlayerIndex.Two || players[0].padNum == PlayerIndex.Three)
                                players[1] = pNew[p];
                            else
                                players[0] = pNew[p];
                        }
                    }

                    // The screen flags are cleared after sorting.
                    titleScreen = false;
                    playerScreen = false;

                    // The song and the story flag follow survivalMode.
                    if (survivalMode == false)
                    {
                        story = true;
                        music = Content.Load<Song>("ZombieStory");
                        MediaPlayer.Stop();
                        MediaPlayer.Play(music);
                    }
                    else
                    {
                        music = Content.Load<Song>("zombiebattle");
                        MediaPlayer.Stop();
                        MediaPlayer.Play(music);
                    }
                    // The select cue confirms the start.
                    soundBank.PlayCue("select");
                }
            }

            // Pad four (PlayerIndex.Four) uses slot index 3 of the shared arrays, and its class
            // images carry the p3 prefix. It is handled last, so it sees every change made by pads
            // one to three in this call.
            if (pad4.IsButtonDown(Buttons.LeftThumbstickDown) && previouspad4.IsButtonUp(Buttons.LeftThumbstickDown) || pad4.IsButtonDown(Buttons.DPadDown) && previouspad4.IsButtonUp(Buttons.DPadDown))
            {
                // Pad four's cursor moves are allowed only on the bare menu.
                if (playerScreen == false && highscores == false && survivalMode == false && controls == false)
                {
                    // The same downward ring applies.
                    if (titleSelection.Equals("Play"))
                    {
                        titleSelection = "Survival";
                        titleTex = Content.Load<Texture2D>("title2");
                    }
                    else if (titleSelection.Equals("Survival"))
                    {
                        titleSelection = "Controls";
                        titleTex = Content.Load<Texture2D>("title3");
                    }
                    else if (titleSelection.Equals("Controls"))
                    {
                        titleSelection = "High-Scores";
                        titleTex = Content.Load<Texture2D>("title4");
                    }
                    else if (titleSelection.Equals("High-Scores"))
                    {
                        titleSelection = "Exit";
                        titleTex = Content.Load<Texture2D>("title5");
                    }
                    else if (titleSelection.Equals("Exit"))
                    {
                        titleSelection = "Play";
                        titleTex = Content.Load<Texture2D>("title1");
                    }

                    // The move cue sounds for each accepted down press from pad four.
                    soundBank.PlayCue("move");
                }
            }
            else if (pad4.IsButtonDown(Buttons.LeftThumbstickUp) && previouspad4.IsButtonUp(Buttons.LeftThumbstickUp) || pad4.IsButtonDown(Buttons.DPadUp) && previouspad4.IsButtonUp(Buttons.DPadUp))
            {
                // Up walks the ring in reverse.
                if (playerScreen == false && highscores == false && survivalMode == false && controls == false)
                {
                    if (titleSelection.Equals("Play"))
                    {
                        // Play wraps up to Exit.
                        titleSelection = "Exit";
                        titleTex = Content.Load<Texture2D>("title5");
                    }
                    else if (titleSelection.Equals("Survival"))
                    {
                        titleSelection = "Play";
                        titleTex = Content.Load<Texture2D>("title1");
                    }
                    else if (titleSelection.Equals("Controls"))
                    {
                        titleSelection = "Survival";
                        titleTex = Content.Load<Texture2D>("title2");
                    }
                    else if (titleSelection.Equals("High-Scores"))
                    {
                        titleSelection = "Controls";
                        titleTex = Content.Load<Texture2D>("title3");
                    }
                    else if (titleSelection.Equals("Exit"))
                    {
                        titleSelection = "High-Scores";
                        titleTex = Content.Load<Texture2D>("title4");
                    }

                    soundBank.PlayCue("move");
                }
            }
            else if (pad4.IsButtonDown(Buttons.A) && previouspad4.IsButtonUp(Buttons.A))
            {
                // Pad four's A on the bare menu does the same as the other pads'.
                if (playerScreen == false && highscores == false && survivalMode == false && controls == false)
                {
                    if (titleSelection.Equals("Play"))
                    {
                        playerScreen = true;
                        titleTex = Content.Load<Texture2D>("playerScreen");
                    }
                    else if (titleSelection.Equals("Survival"))
                    {
                        // Trial mode refuses survival for pad four with the hit cue.
                        if (Guide.IsTrialMode == true)
                        {
                            soundBank.PlayCue("hit");
                        }
                        else
                        {
                            // An accepted survival choice resets the cursor and enters survival
                            // setup.
                            titleSelection = "Play";
                            survivalMode = true;
                            titleTex = Content.Load<Texture2D>("playerScreen");
                        }
                    }
                    else if (titleSelection.Equals("Controls"))
                    {
                        // The controls open on page one.
                        titleSelection = "Play";
                        titleTex = Content.Load<Texture2D>("controls");
                        controls = true;
                    }
                    else if (titleSelection.Equals("High-Scores"))
                    {
                        // The story table opens and its file is re-read.
                        titleSelection = "Play";
                        highscores = true;
                        titleTex = Content.Load<Texture2D>("highscores");


                        // Without a ready device or an existing file, scores keeps its earlier
                        // values.
                        if (saveDevice.IsReady)
                        {
                            // Check to see if the save exists.
                            if (saveDevice.FileExists("TestContainer", "MyFile.txt"))
                            {
                                // Load the data from the file.
                                saveDevice.Load("TestContainer", "MyFile.txt",
                                    delegate(Stream stream)
                                    {
                                        // The reader is disposed with its stream when the block
                                        // ends.
                                        using (StreamReader reader = new StreamReader(stream))
                                        {
                                            string[] strHighScores = new string[5];

                                            for (int i = 0; i < strHighScores.Length; i++)
                                            {
                                                // Missing lines come back null rather than throwing.
                                                strHighScores[i] = reader.ReadLine();
                                            }

                                            for (int i = 0; i < strHighScores.Length; i++)
                                            {
                                                // Only non-null lines are parsed.
                                                if (strHighScores[i] != null)
                                                    scores[i] = int.Parse(strHighScores[i]);
                                            }
                                        }
                                    });
                            }
                        }
                    }
                    else if (titleSelection.Equals("Exit"))
                    {
                        // Pad four's Exit asks the game to close; this call still finishes.
                        this.Exit();
                    }

                    // Only a refused survival choice in trial mode silences the select cue.
                    if (Guide.IsTrialMode == true && titleSelection.Equals("Survival"))
                    {
                    }
                    else
                    {
                        soundBank.PlayCue("select");
                    }

                }
                else if (controls == false && highscores == false)
                {
                    // Pad four joins through slot index 3, at once in survival setup or after
                    // readying on the player screen.
                    if (playersReady[3] == true && chosePlayer[3] == false || survivalMode == true && chosePlayer[3] == false)
                    {

                        // Pad four's sets use the p3-prefixed SwordPerson images in slots 4, 5,
                        // 10, 12 and 21.
                        if (playerType[3].Equals("healer"))
                        {
                            // Pad four's healer set has 44 slots.
                            temp = new Texture2D[44];
                            temp[0] = Content.Load<Texture2D>("shot");
                            temp[1] = Content.Load<Texture2D>("legs");
                            temp[2] = Content.Load<Texture2D>("legs2");
                            temp[3] = Content.Load<Texture2D>("blank");
                            temp[4] = Content.Load<Texture2D>("p3SwordPerson");
                            temp[5] = Content.Load<Texture2D>("p3SwordPerson2");
                            temp[6] = Content.Load<Texture2D>("e2");
                            temp[7] = Content.Load<Texture2D>("shot2");
                            temp[8] = Content.Load<Texture2D>("e1");
                            temp[9] = Content.Load<Texture2D>("shot3");
                            temp[10] = Content.Load<Texture2D>("p3SwordPerson3");
                            temp[11] = Content.Load<Texture2D>("Fire");
                            temp[12] = Content.Load<Texture2D>("p3SwordPerson4");
                            temp[13] = Content.Load<Texture2D>("e4");
                            temp[14] = Content.Load<Texture2D>("Zombie");
                            temp[15] = Content.Load<Texture2D>("shot4");
                            temp[16] = Content.Load<Texture2D>("shop");
                            temp[17] = Content.Load<Texture2D>("hpBar");
                            temp[18] = Content.Load<Texture2D>("energyturret");
                            temp[19] = Content.Load<Texture2D>("auraturret");
                            temp[20] = Content.Load<Texture2D>("spiritturret");
                            temp[21] = Content.Load<Texture2D>("p3SwordPerson5");
                            temp[22] = Content.Load<Texture2D>("e5");
                            temp[23] = Content.Load<Texture2D>("shot5");
                            temp[24] = Content.Load<Texture2D>("shot6");
                            temp[25] = Content.Load<Texture2D>("e6");
                            temp[26] = Content.Load<Texture2D>("shot7");
                            temp[27] = Content.Load<Texture2D>("background");
                            temp[28] = Content.Load<Texture2D>("fence");
                            temp[29] = Content.Load<Texture2D>("money");
                            temp[30] = Content.Load<Texture2D>("hpitem");
                            temp[31] = Content.Load<Texture2D>("ae");
                            temp[32] = Content.Load<Texture2D>("ee");
                            temp[33] = Content.Load<Texture2D>("se");
                            temp[34] = Content.Load<Texture2D>("weapon1");
                            temp[35] = Content.Load<Texture2D>("weapon2");
                            temp[36] = Content.Load<Texture2D>("weapon3");
                            temp[37] = Content.Load<Texture2D>("weapon4");
                            temp[38] = Content.Load<Texture2D>("weapon5");
                            temp[39] = Content.Load<Texture2D>("weapon6");
                            temp[40] = Content.Load<Texture2D>("weapon7");
                            temp[41] = Content.Load<Texture2D>("weapon8");
                            temp[42] = Content.Load<Texture2D>("black");
                            temp[43] = Content.Load<Texture2D>("special");

                            t = temp;
                        }
                        else if (playerType[3].Equals("warrior"))
                        {
                            // Warrior for pad four uses the p3 and Warrior images.
                            temp = new Texture2D[44];
                            temp[0] = Content.Load<Texture2D>("shot");
                            temp[1] = Content.Load<Texture2D>("legs");
                            temp[2] = Content.Load<Texture2D>("legs2");
                            temp[3] = Content.Load<Texture2D>("blank");
                            temp[4] = Content.Load<Texture2D>("p3SwordPersonWarrior");
                            temp[5] = Content.Load<Texture2D>("p3SwordPerson2Warrior");
                            temp[6] = Content.Load<Texture2D>("e2");
                            temp[7] = Content.Load<Texture2D>("shot2");
                            temp[8] = Content.Load<Texture2D>("e1");
                            temp[9] = Content.Load<Texture2D>("shot3");
                            temp[10] = Content.Load<Texture2D>("p3SwordPerson3Warrior");
                            temp[11] = Content.Load<Texture2D>("Fire");
                            temp[12] = Content.Load<Texture2D>("p3SwordPerson4Warrior");
                            temp[13] = Content.Load<Texture2D>("e4");
                            temp[14] = Content.Load<Texture2D>("Zombie");
                            temp[15] = Content.Load<Texture2D>("shot4");
                            temp[16] = Content.Load<Texture2D>("shop");
                            temp[17] = Content.Load<Texture2D>("hpBar");
                            temp[18] = Content.Load<Texture2D>("energyturret");
                            temp[19] = Content.Load<Texture2D>("auraturret");
                            temp[20] = Content.Load<Texture2D>("spiritturret");
                            temp[21] = Content.Load<Texture2D>("p3SwordPerson5Warrior");
                            temp[22] = Content.Load<Texture2D>("e5");
                            temp[23] = Content.Load<Texture2D>("shot5");
                            temp[24] = Content.Load<Texture2D>("shot6");
                            temp[25] = Content.Load<Texture2D>("e6");
                            temp[26] = Content.Load<Texture2D>("shot7");
                            temp[27] = Content.Load<Texture2D>("background");
                            temp[28] = Content.Load<Texture2D>("fence");
                            temp[29] = Content.Load<Texture2D>("money");
                            temp[30] = Content.Load<Texture2D>("hpitem");
                            temp[31] = Content.Load<Texture2D>("ae");
                            temp[32] = Content.Load<Texture2D>("ee");
                            temp[33] = Content.Load<Texture2D>("se");
                            temp[34] = Content.Load<Texture2D>("weapon1");
                            temp[35] = Content.Load<Texture2D>("weapon2");
                            temp[36] = Content.Load<Texture2D>("weapon3");
                            temp[37] = Content.Load<Texture2D>("weapon4");
                            temp[38] = Content.Load<Texture2D>("weapon5");
                            temp[39] = Content.Load<Texture2D>("weapon6");
                            temp[40] = Content.Load<Texture2D>("weapon7");
                            temp[41] = Content.Load<Texture2D>("weapon8");
                            temp[42] = Content.Load<Texture2D>("black");
                            temp[43] = Content.Load<Texture2D>("special");

                            t = temp;
                        }
                        else if (playerType[3].Equals("destroyer"))
                        {
                            // Pad four's destroyer set has 44 slots with no special2 entry, like
                            // pads two and three.
                            temp = new Texture2D[44];
                            temp[0] = Content.Load<Texture2D>("shot");
                            temp[1] = Content.Load<Texture2D>("legs");
                            temp[2] = Content.Load<Texture2D>("legs2");
                            temp[3] = Content.Load<Texture2D>("blank");
                            temp[4] = Content.Load<Texture2D>("p3SwordPersonDestroyer");
                            temp[5] = Content.Load<Texture2D>("p3SwordPerson2Destroyer");
                            temp[6] = Content.Load<Texture2D>("e2");
                            temp[7] = Content.Load<Texture2D>("shot2");
                            temp[8] = Content.Load<Texture2D>("e1");
                            temp[9] = Content.Load<Texture2D>("shot3");
                            temp[10] = Content.Load<Texture2D>("p3SwordPerson3Destroyer");
                            temp[11] = Content.Load<Texture2D>("Fire");
                            temp[12] = Content.Load<Texture2D>("p3SwordPerson4Destroyer");
                            temp[13] = Content.Load<Texture2D>("e4");
                            temp[14] = Content.Load<Texture2D>("Zombie");
                            temp[15] = Content.Load<Texture2D>("shot4");
                            temp[16] = Content.Load<Texture2D>("shop");
                            temp[17] = Content.Load<Texture2D>("hpBar");
                            temp[18] = Content.Load<Texture2D>("energyturret");
                            temp[19] = Content.Load<Texture2D>("auraturret");
                            temp[20] = Content.Load<Texture2D>("spiritturret");
                            temp[21] = Content.Load<Texture2D>("p3SwordPerson5Destroyer");
                            temp[22] = Content.Load<Texture2D>("e5");
                            temp[23] = Content.Load<Texture2D>("shot5");
                            temp[24] = Content.Load<Texture2D>("shot6");
                            temp[25] = Content.Load<Texture2D>("e6");
                            temp[26] = Content.Load<Texture2D>("shot7");
                            temp[27] = Content.Load<Texture2D>("background");
                            temp[28] = Content.Load<Texture2D>("fence");
                            temp[29] = Content.Load<Texture2D>("money");
                            temp[30] = Content.Load<Texture2D>("hpitem");
                            temp[31] = Content.Load<Texture2D>("ae");
                            temp[32] = Content.Load<Texture2D>("ee");
                            temp[33] = Content.Load<Texture2D>("se");
                            temp[34] = Content.Load<Texture2D>("weapon1");
                            temp[35] = Content.Load<Texture2D>("weapon2");
                            temp[36] = Content.Load<Texture2D>("weapon3");
                            temp[37] = Content.Load<Texture2D>("weapon4");
                            temp[38] = Content.Load<Texture2D>("weapon5");
                            temp[39] = Content.Load<Texture2D>("weapon6");
                            temp[40] = Content.Load<Texture2D>("weapon7");
                            temp[41] = Content.Load<Texture2D>("weapon8");
                            temp[42] = Content.Load<Texture2D>("black");
                            temp[43] = Content.Load<Texture2D>("special");

                            t = temp;
                        }
                        else if (playerType[3].Equals("energizer"))
                        {
                            // Energizer for pad four has 44 slots.
                            temp = new Texture2D[44];
                            temp[0] = Content.Load<Texture2D>("shot");
                            temp[1] = Content.Load<Texture2D>("legs");
                            temp[2] = Content.Load<Texture2D>("legs2");
                            temp[3] = Content.Load<Texture2D>("blank");
                            temp[4] = Content.Load<Texture2D>("p3SwordPersonEnergizer");
                            temp[5] = Content.Load<Texture2D>("p3SwordPerson2Energizer");
                            temp[6] = Content.Load<Texture2D>("e2");
                            temp[7] = Content.Load<Texture2D>("shot2");
                            temp[8] = Content.Load<Texture2D>("e1");
                            temp[9] = Content.Load<Texture2D>("shot3");
                            temp[10] = Content.Load<Texture2D>("p3SwordPerson3Energizer");
                            temp[11] = Content.Load<Texture2D>("Fire");
                            temp[12] = Content.Load<Texture2D>("p3SwordPerson4Energizer");
                            temp[13] = Content.Load<Texture2D>("e4");
                            temp[14] = Content.Load<Texture2D>("Zombie");
                            temp[15] = Content.Load<Texture2D>("shot4");
                            temp[16] = Content.Load<Texture2D>("shop");
                            temp[17] = Content.Load<Texture2D>("hpBar");
                            temp[18] = Content.Load<Texture2D>("energyturret");
                            temp[19] = Content.Load<Texture2D>("auraturret");
                            temp[20] = Content.Load<Texture2D>("spiritturret");
                            temp[21] = Content.Load<Texture2D>("p3SwordPerson5Energizer");
                            temp[22] = Content.Load<Texture2D>("e5");
                            temp[23] = Content.Load<Texture2D>("shot5");
                            temp[24] = Content.Load<Texture2D>("shot6");
                            temp[25] = Content.Load<Texture2D>("e6");
                            temp[26] = Content.Load<Texture2D>("shot7");
                            temp[27] = Content.Load<Texture2D>("background");
                            temp[28] = Content.Load<Texture2D>("fence");
                            temp[29] = Content.Load<Texture2D>("money");
                            temp[30] = Content.Load<Texture2D>("hpitem");
                            temp[31] = Content.Load<Texture2D>("ae");
                            temp[32] = Content.Load<Texture2D>("ee");
                            temp[33] = Content.Load<Texture2D>("se");
                            temp[34] = Content.Load<Texture2D>("weapon1");
                            temp[35] = Content.Load<Texture2D>("weapon2");
                            temp[36] = Content.Load<Texture2D>("weapon3");
                            temp[37] = Content.Load<Texture2D>("weapon4");
                            temp[38] = Content.Load<Texture2D>("weapon5");
                            temp[39] = Content.Load<Texture2D>("weapon6");
                            temp[40] = Content.Load<Texture2D>("weapon7");
                            temp[41] = Content.Load<Texture2D>("weapon8");
                            temp[42] = Content.Load<Texture2D>("black");
                            temp[43] = Content.Load<Texture2D>("special");

                            t = temp;
                        }
                        else if (playerType[3].Equals("perfectionist"))
                        {
                            // Perfectionist for pad four has 45 slots, with special2 at index 44.
                            temp = new Texture2D[45];
                            temp[0] = Content.Load<Texture2D>("shot");
                            temp[1] = Content.Load<Texture2D>("legs");
                            temp[2] = Content.Load<Texture2D>("legs2");
                            temp[3] = Content.Load<Texture2D>("blank");
                            temp[4] = Content.Load<Texture2D>("p3SwordPersonPerfectionist");
                            temp[5] = Content.Load<Texture2D>("p3SwordPerson2Perfectionist");
                            temp[6] = Content.Load<Texture2D>("e2");
                            temp[7] = Content.Load<Texture2D>("shot2");
                            temp[8] = Content.Load<Texture2D>("e1");
                            temp[9] = Content.Load<Texture2D>("shot3");
                            temp[10] = Content.Load<Texture2D>("p3SwordPerson3Perfectionist");
                            temp[11] = Content.Load<Texture2D>("Fire");
                            temp[12] = Content.Load<Texture2D>("p3SwordPerson4Perfectionist");
                            temp[13] = Content.Load<Texture2D>("e4");
                            temp[14] = Content.Load<Texture2D>("Zombie");
                            temp[15] = Content.Load<Texture2D>("shot4");
                            temp[16] = Content.Load<Texture2D>("shop");
                            temp[17] = Content.Load<Texture2D>("hpBar");
                            temp[18] = Content.Load<Texture2D>("energyturret");
                            temp[19] = Content.Load<Texture2D>("auraturret");
                            temp[20] = Content.Load<Texture2D>("spiritturret");
                            temp[21] = Content.Load<Texture2D>("p3SwordPerson5Perfectionist");
                            temp[22] = Content.Load<Texture2D>("e5");
                            temp[23] = Content.Load<Texture2D>("shot5");
                            temp[24] = Content.Load<Texture2D>("shot6");
                            temp[25] = Content.Load<Texture2D>("e6");
                            temp[26] = Content.Load<Texture2D>("shot7");
                            temp[27] = Content.Load<Texture2D>("background");
                            temp[28] = Content.Load<Texture2D>("fence");
                            temp[29] = Content.Load<Texture2D>("money");
                            temp[30] = Content.Load<Texture2D>("hpitem");
                            temp[31] = Content.Load<Texture2D>("ae");
                            temp[32] = Content.Load<Texture2D>("ee");
                            temp[33] = Content.Load<Texture2D>("se");
                            temp[34] = Content.Load<Texture2D>("weapon1");
                            temp[35] = Content.Load<Texture2D>("weapon2");
                            temp[36] = Content.Load<Texture2D>("weapon3");
                            temp[37] = Content.Load<Texture2D>("weapon4");
                            temp[38] = Content.Load<Texture2D>("weapon5");
                            temp[39] = Content.Load<Texture2D>("weapon6");
                            temp[40] = Content.Load<Texture2D>("weapon7");
                            temp[41] = Content.Load<Texture2D>("weapon8");
                            temp[42] = Content.Load<Texture2D>("black");
                            temp[43] = Content.Load<Texture2D>("special");
                            temp[44] = Content.Load<Texture2D>("special2");

                            t = temp;
                        }

                        // The story or survival flag and spawnNum follow survivalMode.
                        if (survivalMode == false)
                        {
                            // The Player carries PlayerIndex.Four, which the B loops and the Start
                            // sorting look for.
                            players.Add(new Player(PlayerIndex.Four, t, font, false, audioEngine, waveBank, soundBank, playerType[3]));
                            spawnNum = 40;
                        }
                        else if (survivalMode == true)
                        {
                            players.Add(new Player(PlayerIndex.Four, t, font, true, audioEngine, waveBank, soundBank, playerType[3]));
                            spawnNum = 50;
                        }

                        // Both flags are set, so pad four cannot build twice and stops cycling its
                        // class.
                        chosePlayer[3] = true;
                        playersReady[3] = true;
                        // prevPlayers gets the same new Player at the same position.
                        prevPlayers.Add(players[players.Count - 1]);

                        soundBank.PlayCue("equip");
                    }
                    else if (playersReady[3] == false)
                    {
                        // The first A on the player screen readies pad four.
                        playersReady[3] = true;
                        soundBank.PlayCue("equip");
                    }
                }
            }
            else if ((pad4.IsButtonDown(Buttons.LeftThumbstickRight) && previouspad4.IsButtonUp(Buttons.LeftThumbstickRight) || pad4.IsButtonDown(Buttons.DPadRight) && previouspad4.IsButtonUp(Buttons.DPadRight)))
            {
                // Pad four toggles the control pages on Right.
                if (controls)
                {
                    soundBank.PlayCue("move");
                    if (controls2)
                    {
                        controls2 = false;
                        titleTex = Content.Load<Texture2D>("controls");
                    }
                    else
                    {

                        controls2 = true;
                        titleTex = Content.Load<Texture2D>("controls2");
                    }
                }
                else if (playersReady[3] == true && chosePlayer[3] == false)
                {
                    // Pad four's previews are loaded with the p3player prefix into
                    // playerTypeTex[3].
                    soundBank.PlayCue("move");
                    // The forward ring is the same as the other pads'.
                    if (playerType[3].Equals("healer"))
                    {
                        playerType[3] = "warrior";
                        playerTypeTex[3] = Content.Load<Texture2D>("p3playerwarrior");
                    }
                    else if (playerType[3].Equals("warrior"))
                    {
                        playerType[3] = "perfectionist";
                        playerTypeTex[3] = Content.Load<Texture2D>("p3playerperfectionist");
                    }
                    else if (playerType[3].Equals("perfectionist"))
                    {
                        playerType[3] = "destroyer";
                        playerTypeTex[3] = Content.Load<Texture2D>("p3playerdestroyer");
                    }
                    else if (playerType[3].Equals("destroyer"))
                    {
                        playerType[3] = "energizer";
                        playerTypeTex[3] = Content.Load<Texture2D>("p3playerenergizer");
                    }
                    else if (playerType[3].Equals("energizer"))
                    {
                        // Energizer wraps to healer with p3playerheal.
                        playerType[3] = "healer";
                        playerTypeTex[3] = Content.Load<Texture2D>("p3playerheal");
                    }
                }
                else if (highscores == true)
                {
                    // Right swaps the shared high-score tables for pad four.
                    soundBank.PlayCue("move");
                    if (survivalHighscores == false)
                    {
                        titleTex = Content.Load<Texture2D>("highscoressurvival");
                        if (saveDevice.IsReady)
                        {
                            // Check to see if the save exists.
                            if (saveDevice.FileExists("TestContainer2", "MyFile2.txt"))
                            {
                                // Load the data from the file.
                                saveDevice.Load("TestContainer2", "MyFile2.txt",
                                    delegate(Stream stream)
                                    {
                                        // This reads the survival file into scoresSurvival.
                                        using (StreamReader reader = new StreamReader(stream))
                                        {
                                            string[] strHighScores = new string[5];

                                            for (int i = 0; i < strHighScores.Length; i++)
                                            {
                                                strHighScores[i] = reader.ReadLine();
                                            }

                                            for (int i = 0; i < strHighScores.Length; i++)
                                            {
                                                if (strHighScores[i] != null)
                                                    scoresSurvival[i] = int.Parse(strHighScores[i]);
                                            }
                                        }
                                    });

                            }
                        }
                    }
                    else if (survivalHighscores == true)
                    {
                        titleTex = Content.Load<Texture2D>("highscores");
                        if (saveDevice.IsReady)
                        {
                            // Check to see if the save exists.
                            if (saveDevice.FileExists("TestContainer", "MyFile.txt"))
                            {
                                // Load the data from the file.
                                saveDevice.Load("TestContainer", "MyFile.txt",
                                    delegate(Stream stream)
                                    {
                                        // This reads the story file into scores.
                                        using (StreamReader reader = new StreamReader(stream))
                                        {
                                            string[] strHighScores = new string[5];

                                            for (int i = 0; i < strHighScores.Length; i++)
                                            {
                                                strHighScores[i] = reader.ReadLine();
                                            }

                                            for (int i = 0; i < strHighScores.Length; i++)
                                            {
                                                if (strHighScores[i] != null)
                                                    scores[i] = int.Parse(strHighScores[i]);
                                            }
                                        }
                                    });
                            }
                        }
                    }

                    // The flag is inverted after the load.
                    survivalHighscores = !survivalHighscores;
                }
            }
            else if ((pad4.IsButtonDown(Buttons.LeftThumbstickLeft) && previouspad4.IsButtonUp(Buttons.LeftThumbstickLeft) || pad4.IsButtonDown(Buttons.DPadLeft) && previouspad4.IsButtonUp(Buttons.DPadLeft)))
            {
                // Left toggles the control pages as Right does.
                if (controls)
                {
                    soundBank.PlayCue("move");
                    if (controls2)
                    {
                        controls2 = false;
                        titleTex = Content.Load<Texture2D>("controls");
                    }
                    else
                    {

                        controls2 = true;
                        titleTex = Content.Load<Texture2D>("controls2");
                    }
                }
                else if (playersReady[3] == true && chosePlayer[3] == false)
                {
                    // The move cue plays before the class change.
                    soundBank.PlayCue("move");
                    // Left walks the ring in reverse. Healer goes to energizer with
                    // p3playerenergizer.
                    if (playerType[3].Equals("healer"))
                    {
                        playerType[3] = "energizer";
                        playerTypeTex[3] = Content.Load<Texture2D>("p3playerenergizer");
                    }
                    else if (playerType[3].Equals("warrior"))
                    {
                        playerType[3] = "healer";
                        playerTypeTex[3] = Content.Load<Texture2D>("p3playerheal");
                    }
                    else if (playerType[3].Equals("perfectionist"))
                    {
                        playerType[3] = "warrior";
                        playerTypeTex[3] = Content.Load<Texture2D>("p3playerwarrior");
                    }
                    else if (playerType[3].Equals("destroyer"))
                    {
                        playerType[3] = "perfectionist";
                        playerTypeTex[3] = Content.Load<Texture2D>("p3playerperfectionist");
                    }
                    else if (playerType[3].Equals("energizer"))
                    {
                        // Energizer steps back to destroyer.
                        playerType[3] = "destroyer";
                        playerTypeTex[3] = Content.Load<Texture2D>("p3playerdestroyer");
                    }
                }
                else if (highscores == true)
                {
                    // Left swaps the high-score tables too.
                    soundBank.PlayCue("move");
                    if (survivalHighscores == false)
                    {
                        titleTex = Content.Load<Texture2D>("highscoressurvival");
                        if (saveDevice.IsReady)
                        {
                            // Check to see if the save exists.
                            if (saveDevice.FileExists("TestContainer2", "MyFile2.txt"))
                            {
                                // Load the data from the file.
                                saveDevice.Load("TestContainer2", "MyFile2.txt",
                                    delegate(Stream stream)
                                    {
                                        // This reads five lines at most of the survival file.
                                        using (StreamReader reader = new StreamReader(stream))
                                        {
                                            string[] strHighScores = new string[5];

                                            for (int i = 0; i < strHighScores.Length; i++)
                                            {
                                                strHighScores[i] = reader.ReadLine();
                                            }

                                            for (int i = 0; i < strHighScores.Length; i++)
                                            {
                                                if (strHighScores[i] != null)
                                                    scoresSurvival[i] = int.Parse(strHighScores[i]);
                                            }
                                        }
                                    });

                            }
                        }
                    }
                    else if (survivalHighscores == true)
                    {
                        titleTex = Content.Load<Texture2D>("highscores");
                        if (saveDevice.IsReady)
                        {
                            // Check to see if the save exists.
                            if (saveDevice.FileExists("TestContainer", "MyFile.txt"))
                            {
                                // Load the data from the file.
                                saveDevice.Load("TestContainer", "MyFile.txt",
                                    delegate(Stream stream)
                                    {
                                        // This reads the story file into scores.
                                        using (StreamReader reader = new StreamReader(stream))
                                        {
                                            string[] strHighScores = new string[5];

                                            for (int i = 0; i < strHighScores.Length; i++)
                                            {
                                                strHighScores[i] = reader.ReadLine();
                                            }

                                            for (int i = 0; i < strHighScores.Length; i++)
                                            {
                                                if (strHighScores[i] != null)
                                                    scores[i] = int.Parse(strHighScores[i]);
                                            }
                                        }
                                    });
                            }
                        }
                    }

                    // The flag is inverted after the swap.
                    survivalHighscores = !survivalHighscores;
                }
            }
            else if (pad4.IsButtonDown(Buttons.B) && previouspad4.IsButtonUp(Buttons.B))
            {
                // Pad four's B backs out in the same screen order as the other pads.
                if (highscores)
                {
                    highscores = false;
                    // The table will reopen on the story side.
                    survivalHighscores = false;
                    titleSelection = "Play";
                    titleTex = Content.Load<Texture2D>("title1");
                    soundBank.PlayCue("hit");
                }
                else if (playerScreen == true)
                {
                    // Pad four's built Player is removed first, leaving the pad ready.
                    if (chosePlayer[3])
                    {
                        // Matching on PlayerIndex.Four, with p-- so a shifted element is still
                        // checked.
                        for (int p = 0; p < players.Count; p++)
                        {
                            if (players[p].padNum == PlayerIndex.Four)
                            {
                                players.Remove(players[p]);
                                // The matching-position entry in prevPlayers is removed too.
                                prevPlayers.Remove(prevPlayers[p]);
                                p--;
                            }
                        }
                        chosePlayer[3] = false;
                        soundBank.PlayCue("hit");
                    }


                    else if (playersReady[3])
                    {
                        // A ready pad four without a Player becomes unready.
                        playersReady[3] = false;
                        soundBank.PlayCue("hit");
                    }
                    else
                    {
                        // Leaving the player screen resets every slot and empties both lists.
                        playerScreen = false;
                        titleSelection = "Play";
                        soundBank.PlayCue("hit");
                        titleTex = Content.Load<Texture2D>("title1");
                        for (int i = 0; i < 4; i++)
                        {
                            playerType[i] = "healer";
                            chosePlayer[i] = false;
                            playersReady[i] = false;
                        }
                        playerTypeTex[0] = allTextures[51];
                        playerTypeTex[1] = Content.Load<Texture2D>("p2playerheal");
                        playerTypeTex[2] = Content.Load<Texture2D>("p4playerheal");
                        // Pad four's own slot goes back to p3playerheal.
                        playerTypeTex[3] = Content.Load<Texture2D>("p3playerheal");
                        players.Clear();
                        prevPlayers.Clear();
                    }
                }
                else if (survivalMode == true)
                {
                    // In survival setup, a ready pad four drops both flags and its Player
                    // together.
                    if (playersReady[3] == true)
                    {
                        chosePlayer[3] = false;
                        playersReady[3] = false;
                        // Entries whose padNum is Four are removed; p-- rechecks the shifted slot.
                        for (int p = 0; p < players.Count; p++)
                        {
                            if (players[p].padNum == PlayerIndex.Four)
                            {
                                players.Remove(players[p]);
                                prevPlayers.Remove(prevPlayers[p]);
                                p--;
                            }
                        }
                        soundBank.PlayCue("hit");
                    }
                    else
                    {
                        // A pad four that is not ready leaves survival setup and resets every
                        // slot.
                        playerScreen = false;
                        titleSelection = "Play";
                        soundBank.PlayCue("hit");
                        titleTex = Content.Load<Texture2D>("title1");
                        for (int i = 0; i < 4; i++)
                        {
                            playerType[i] = "healer";
                            chosePlayer[i] = false;
                            playersReady[i] = false;
                        }
                        playerTypeTex[0] = allTextures[51];
                        playerTypeTex[1] = Content.Load<Texture2D>("p2playerheal");
                        playerTypeTex[2] = Content.Load<Texture2D>("p4playerheal");
                        playerTypeTex[3] = Content.Load<Texture2D>("p3playerheal");
                        players.Clear();
                        prevPlayers.Clear();
                        // Clearing survivalMode reopens the menu guard.
                        survivalMode = false;
                    }
                }
                else if (controls)
                {
                    // Closing the controls clears both page flags.
                    controls = false;
                    controls2 = false;
                    titleSelection = "Play";
                    titleTex = Content.Load<Texture2D>("title1");
                    soundBank.PlayCue("hit");
                }
            }
            else if (pad4.IsButtonDown(Buttons.Start))
            {
                // Pad four's Start needs its own built Player.
                if (players.Count > 0 && chosePlayer[3] == true)
                {
                    // The join-order snapshot lets the passes rewrite players safely.
                    List<Player> pNew = new List<Player>();

                    for (int p = 0; p < players.Count; p++)
                    {
                        pNew.Add(players[p]);
                    }

                    // Pad One goes first to slot 0.
                    for (int p = 0; p < players.Count; p++)
                    {
                        if (pNew[p].padNum == PlayerIndex.One)
                        {

                            players[0] = pNew[p];

                        }
                    }
                    // Pad Two follows, in slot 1 or slot 0.
                    for (int p = 0; p < players.Count; p++)
                    {
                        if (pNew[p].padNum == PlayerIndex.Two)
                        {
                            if (players[0].padNum == PlayerIndex.One)
                                players[1] = pNew[p];
                            else
                                players[0] = pNew[p];
                        }
                    }
                    // Pad Three takes the first slot after any lower pads present.
                    for (int p = 0; p < players.Count; p++)
                    {
                        if (pNew[p].padNum == PlayerIndex.Three)
                        {
                            if (players.Count > 2 && players[0].padNum == PlayerIndex.One && players[1].padNum == PlayerIndex.Two)
                                players[2] = pNew[p];
                            else if (players[0].padNum == PlayerIndex.One || players[0].padNum == PlayerIndex.Two)
                                players[1] = pNew[p];
                            else
                                players[0] = pNew[p];
                        }
                    }
                    // Pad Four lands after the others. Example: alone in the list, Count is 1 and
                    // slot 0 holds Four, so every test fails until the last else, which writes it
                    // back to slot 0.
                    for (int p = 0; p < players.Count; p++)
                    {
                        if (pNew[p].padNum == PlayerIndex.Four)
                        {
                            if (players.Count > 3 && players[2].padNum == PlayerIndex.Three)
                                players[3] = pNew[p];
                            else if ((players.Count > 2 && players[1].padNum == PlayerIndex.Two) || (players.Count > 2 && players[1].padNum == PlayerIndex.Three))
                                players[2] = pNew[p];
                            else if (players[0].padNum == PlayerIndex.One || players[0].padNum == PlayerIndex.Two || players[0].padNum == PlayerIndex.Three)
                                players[1] = pNew[p];
                            else
                                players[0] = pNew[p];
                        }
                    }

                    // The screen flags are cleared after sorting.
                    titleScreen = false;
                    playerScreen = false;

                    // The song and the story flag follow survivalMode.
                    if (survivalMode == false)
                    {
                        story = true;
                        music = Content.Load<Song>("ZombieStory");
                        MediaPlayer.Stop();
                        MediaPlayer.Play(music);
                    }
                    else
                    {
                        music = Content.Load<Song>("zombiebattle");
                        MediaPlayer.Stop();
                        MediaPlayer.Play(music);
                    }
                    // The select cue confirms the start.
                    soundBank.PlayCue("select");
                }
            }

            // Storing the states last makes this call's readings the baseline for the next call,
            // so a held button fires only once. Storing them earlier would make every check above
            // compare a state with itself and find no new presses.
            previouspad1 = pad1;
            previouspad2 = pad2;
            previouspad3 = pad3;
            previouspad4 = pad4;
        }

    }
}
