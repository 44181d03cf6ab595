/*
 * Reads all four gamepads once per frame and turns new button presses by joined players into
 * pause, menu and trial actions. A press counts only when the current state is compared with the
 * previous frame's state, which the method stores at its very end, so a second call in the same
 * update would see no new presses. Start or BigButton toggles the pause. A leaves the end or story
 * screens, or in trial tears down every player, and X opens the marketplace or sign-in during a
 * trial. LeftTrigger quits the trial, returns to the title screen from pause, or removes the
 * players after the end.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;
using EasyStorage;

namespace Zombie_Hunters
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Returns false when no gamer is signed in on that pad, so the privilege is read only from
        /// a non-null profile; otherwise it returns whether that profile may buy content.
        /// </summary>
        bool CanPurchaseContent(PlayerIndex player)
        {
            SignedInGamer gamer = Gamer.SignedInGamers[player];

            return gamer != null && gamer.Privileges.AllowPurchaseContent;
        }

        public void ControllersPause()
        {
            // The four states are read once here and reused by every check below, so all decisions
            // in one call see the same snapshot.
            GamePadState pad1 = GamePad.GetState(PlayerIndex.One);
            GamePadState pad2 = GamePad.GetState(PlayerIndex.Two);
            GamePadState pad3 = GamePad.GetState(PlayerIndex.Three);
            GamePadState pad4 = GamePad.GetState(PlayerIndex.Four);

            // While the system guide overlay is shown the game is forced into pause; nothing in
            // this method clears that pause when the guide closes.
            if (Guide.IsVisible)
                gamePaused = true;
            
            //begin
            if (!end && !trial && time == 0)
            {
                // Pause toggling is allowed only while neither end nor trial is set and time is
                // zero. A press counts only on the frame the button goes down, and only for a pad
                // whose chosePlayer slot is set. Each pad toggles separately, so two joined
                // players pressing in the same frame flip gamePaused twice and leave it as it was.
                if ((pad1.IsButtonDown(Buttons.Start) && previouspad1.IsButtonUp(Buttons.Start) && chosePlayer[0]) ||
                    (pad1.IsButtonDown(Buttons.BigButton) && previouspad1.IsButtonUp(Buttons.BigButton) && chosePlayer[0]))
                {
                    gamePaused = !gamePaused;
                    soundBank.PlayCue("move");
                }
                if ((pad2.IsButtonDown(Buttons.Start) && previouspad2.IsButtonUp(Buttons.Start) && chosePlayer[1]) ||
                    (pad2.IsButtonDown(Buttons.BigButton) && previouspad2.IsButtonUp(Buttons.BigButton) && chosePlayer[1]))
                {
                    gamePaused = !gamePaused;
                    soundBank.PlayCue("move");
                }
                if ((pad3.IsButtonDown(Buttons.Start) && previouspad3.IsButtonUp(Buttons.Start) && chosePlayer[2]) ||
                    (pad3.IsButtonDown(Buttons.BigButton) && previouspad3.IsButtonUp(Buttons.BigButton) && chosePlayer[2]) )
                {
                    gamePaused = !gamePaused;
                    soundBank.PlayCue("move");
                }
                if ((pad4.IsButtonDown(Buttons.Start) && previouspad4.IsButtonUp(Buttons.Start) && chosePlayer[3]) ||
                    (pad4.IsButtonDown(Buttons.BigButton) && previouspad4.IsButtonUp(Buttons.BigButton) && chosePlayer[3]))
                {
                     gamePaused = !gamePaused;
                     soundBank.PlayCue("move");
                }

            }
            //end
            if (pad1.IsButtonDown(Buttons.A) && previouspad1.IsButtonUp(Buttons.A) && chosePlayer[0] ||
                pad2.IsButtonDown(Buttons.A) && previouspad2.IsButtonUp(Buttons.A) && chosePlayer[1] ||
                pad3.IsButtonDown(Buttons.A) && previouspad3.IsButtonUp(Buttons.A) && chosePlayer[2] ||
                pad4.IsButtonDown(Buttons.A) && previouspad4.IsButtonUp(Buttons.A) && chosePlayer[3])
            {
                // A is ignored while paused. Otherwise the end screen takes priority over story:
                // whichever is set is cleared, the battle song is loaded, the media player is
                // stopped first so the song starts from the beginning, and the select cue plays.
                if(!gamePaused)
                {
                    if (end)
                    {
                        end = false;
                        music = Content.Load<Song>("zombiebattle");
                        MediaPlayer.Stop();
                        MediaPlayer.Play(music);
                        soundBank.PlayCue("select");
                    }
                    else if (story)
                    {
                        story = false;
                        music = Content.Load<Song>("zombiebattle");
                        MediaPlayer.Stop();
                        MediaPlayer.Play(music);
                        soundBank.PlayCue("select");
                    }

                    // Pressing A in trial removes every player. For each one a number is appended
                    // to deadNum that depends on the pad and on how many entries deadNum holds at
                    // that moment. PlayerIndex.One always adds 0. A higher pad adds its own
                    // zero-based index only when the count equals it, otherwise the highest lower
                    // index that equals the count, and otherwise 0. For example, with deadNum
                    // empty and players on pads Two then Four, the first adds 0 (count 0) and the
                    // second adds 1 (count 1).
                    if (trial)
                    {
                        //init the numbers
                        for (int i = 0; i < players.Count; ++i)
                        {
                            if (players[i].padNum == PlayerIndex.One)
                                deadNum.Add(0);
                            else if (players[i].padNum == PlayerIndex.Two)
                            {
                                if (deadNum.Count == 1)
                                {
                                    deadNum.Add(1);
                                }
                                else
                                {
                                    deadNum.Add(0);
                                }
                            }
                            else if (players[i].padNum == PlayerIndex.Three)
                            {
                                if (deadNum.Count == 2)
                                {
                                    deadNum.Add(2);
                                }
                                else if (deadNum.Count == 1)
                                {
                                    deadNum.Add(1);
                                }
                                else
                                {
                                    deadNum.Add(0);
                                }
                            }
                            else if (players[i].padNum == PlayerIndex.Four)
                            {
                                if (deadNum.Count == 3)
                                {
                                    deadNum.Add(3);

                                }
                                else if (deadNum.Count == 2)
                                {
                                    deadNum.Add(2);
                                }
                                else if (deadNum.Count == 1)
                                {
                                    deadNum.Add(1);
                                }
                                else
                                {
                                    deadNum.Add(0);
                                }
                            }
                            // Before removal, each gun's bullet list is emptied and each turret's
                            // health is set to zero.
                            for (int j = 0; j < players[i].gList.Count; j++)
                                players[i].gList[j].blist.Clear();

                            for (int j = 0; j < players[i].turretList.Count; j++)
                                players[i].turretList[j].CurrentHealth = 0;

                            // Stepping i back after the removal lets the loop's ++i land on the
                            // player that shifted into slot i. The loop stops only when the list
                            // is empty.
                            players.RemoveAt(i);
                            i--;
                        }

                        // The loop above has already emptied the list.
                        players.Clear();
                        // With gamePaused already false, clearing end and trial here means the X
                        // and LeftTrigger blocks below are skipped for the rest of this call.
                        end = false;
                        trial = false;
                    }
                }
            }

            //Trial
            if (trial)
            {
                // During a trial the pads are checked in order One to Four with else-if, so only
                // the lowest-numbered pad that newly pressed X is handled in a frame. Nothing
                // happens while the guide is already visible.
                if ((pad1.IsButtonDown(Buttons.X) && previouspad1.IsButtonUp(Buttons.X) && chosePlayer[0]))
                {
                    if (!Guide.IsVisible)
                    {
                        // A gamer with purchase rights gets the marketplace. Any exception from
                        // opening it is written to the debug output and otherwise ignored, so the
                        // game keeps running.
                        if (CanPurchaseContent(PlayerIndex.One))
                        {
                            try
                            {
                                Guide.ShowMarketplace(PlayerIndex.One);
                            }
                            catch (Exception e)
                            {
                                System.Diagnostics.Debug.WriteLine("Purchase fail: " + e.Message);
                            }
                        }
                        else
                        {
                            // A pad with no signed-in gamer gets a one-pane sign-in screen limited
                            // to online profiles; a signed-in gamer without purchase rights gets
                            // nothing.
                            if (Gamer.SignedInGamers[PlayerIndex.One] == null)
                            {
                                Guide.ShowSignIn(1, true);
                            }
                        }
                    }
                }
                else if ((pad2.IsButtonDown(Buttons.X) && previouspad2.IsButtonUp(Buttons.X) && chosePlayer[1]))
                {
                    // Pads Two, Three and Four repeat pad One's handling with their own index.
                    if (!Guide.IsVisible)
                    {
                        if (CanPurchaseContent(PlayerIndex.Two))
                        {
                            try
                            {
                                Guide.ShowMarketplace(PlayerIndex.Two);
                            }
                            catch (Exception e)
                            {
                                System.Diagnostics.Debug.WriteLine("Purchase fail: " + e.Message);
                            }
                        }
                        else
                        {
                            if (Gamer.SignedInGamers[PlayerIndex.Two] == null)
                            {
                                Guide.ShowSignIn(1, true);
                            }
                        }
                    }
                }
                else if ((pad3.IsButtonDown(Buttons.X) && previouspad3.IsButtonUp(Buttons.X) && chosePlayer[2]))
                {
                    if (!Guide.IsVisible)
                    {
                        if (CanPurchaseContent(PlayerIndex.Three))
                        {
                            try
                            {
                                Guide.ShowMarketplace(PlayerIndex.Three);
                            }
                            catch (Exception e)
                            {
                                System.Diagnostics.Debug.WriteLine("Purchase fail: " + e.Message);
                            }
                        }
                        else
                        {
                            if (Gamer.SignedInGamers[PlayerIndex.Three] == null)
                            {
                                Guide.ShowSignIn(1, true);
                            }
                        }
                    }
                }
                else if ((pad4.IsButtonDown(Buttons.X) && previouspad4.IsButtonUp(Buttons.X) && chosePlayer[3]))
                {
                    if (!Guide.IsVisible)
                    {
                        if (CanPurchaseContent(PlayerIndex.Four))
                        {
                            try
                            {
                                Guide.ShowMarketplace(PlayerIndex.Four);
                            }
                            catch (Exception e)
                            {
                                System.Diagnostics.Debug.WriteLine("Purchase fail: " + e.Message);
                            }
                        }
                        else
                        {
                            if (Gamer.SignedInGamers[PlayerIndex.Four] == null)
                            {
                                Guide.ShowSignIn(1, true);
                            }
                        }
                    }
                }
            }

            // LeftTrigger is read only on the pause, end or trial screens, from any joined pad.
            if (gamePaused || end || trial)
            {
                if (pad1.IsButtonDown(Buttons.LeftTrigger) && previouspad1.IsButtonUp(Buttons.LeftTrigger) && chosePlayer[0] ||
                    pad2.IsButtonDown(Buttons.LeftTrigger) && previouspad2.IsButtonUp(Buttons.LeftTrigger) && chosePlayer[1] ||
                    pad3.IsButtonDown(Buttons.LeftTrigger) && previouspad3.IsButtonUp(Buttons.LeftTrigger) && chosePlayer[2] ||
                    pad4.IsButtonDown(Buttons.LeftTrigger) && previouspad4.IsButtonUp(Buttons.LeftTrigger) && chosePlayer[3])
                {
                    // In trial the trigger quits the game.
                    if (trial)
                    {
                        Exit();
                    }
                    soundBank.PlayCue("hit");
                    
                    //if paused, back to main menu
                    if (gamePaused)
                    {
                        // Leaving from pause resets the session to its title-screen starting
                        // values. That covers wave counters, the timer, spawn counts, every
                        // player, enemy and pickup list and the per-slot join state, and it loads
                        // the title art and menu music.
                        numSpawned = 2;
                        waveGoing = true;
                        waveNum = 1;
                        story = false;
                        time = 0;
                        showScore = false;
                        titleScreen = true;
                        music = Content.Load<Song>("Zombie Theme");
                        MediaPlayer.Play(music);
                        tempPlay.Clear();
                        survivalMode = false;
                        zombies.Clear();
                        pickUps.Clear();
                        spawnNum = 0;
                        players.Clear();
                        deadNum.Clear();
                        prevPlayers.Clear();
                        mapPosition = new Vector2(250, 350);
                        playerScreen = false;
                        titleTex = Content.Load<Texture2D>("title1");
                        startPerRound = 10;

                        // All four slots return to unjoined and the healer class. The textures
                        // assigned in this loop are then replaced slot by slot by the four
                        // statements after it.
                        for (int i = 0; i < 4; ++i)
                        {
                            playersReady[i] = false;
                            chosePlayer[i] = false;
                            playerType[i] = "healer";
                            playerTypeTex[i] = Content.Load<Texture2D>("playerheal");
                        }
                        // Slot 0 takes an entry from allTextures, while slots 1 to 3 load
                        // per-player textures; slots 2 and 3 load the p4 and p3 assets
                        // respectively.
                        playerTypeTex[0] = allTextures[51];
                        playerTypeTex[1] = Content.Load<Texture2D>("p2playerheal");
                        playerTypeTex[2] = Content.Load<Texture2D>("p4playerheal");
                        playerTypeTex[3] = Content.Load<Texture2D>("p3playerheal");

                        gamePaused = false;
                    }
                    else if (end)
                    {
                        // Each remaining player's slot in prevPlayers is recorded in deadNum
                        // before that player's bullets and turrets are cleared and the player is
                        // removed.
                        for (int i = 0; i < players.Count; ++i)
                        {
                            // IndexOf returns -1 for a player that is not in prevPlayers, and that
                            // -1 is stored as it is.
                            deadNum.Add(prevPlayers.IndexOf(players[i]));

                            for (int j = 0; j < players[i].gList.Count; j++)
                                players[i].gList[j].blist.Clear();

                            for (int j = 0; j < players[i].turretList.Count; j++)
                                players[i].turretList[j].CurrentHealth = 0;

                            // Removing the player at i and stepping i back lets the next pass
                            // visit the player that shifted into slot i, so the loop runs until
                            // players is empty.
                            players.Remove(players[i]);
                            i--;
                        }
                        // Unlike the pause branch, this leaves the title screen, music and join
                        // state untouched and only clears the end flag.
                        end = false;
                    }
                }
            }

            // Saving this frame's states last is what makes every check above fire only on the
            // frame a button goes from up to down, so holding a button does not repeat its action.
            previouspad1 = pad1;
            previouspad2 = pad2;
            previouspad3 = pad3;
            previouspad4 = pad4;
        }
    }
}
