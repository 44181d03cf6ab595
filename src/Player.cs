/*
 * Runs one gamepad-controlled hunter: its movement, aiming, weapons, turrets, class special,
 * corner stats panel and a between-wave shop menu. Update is called each frame with the shared
 * zombie and money lists and passes them through every turret and then every gun, each of which
 * may hand back replacement lists; the final lists are exposed through zList and getMoneys.
 * waveOver runs the shop panel's open and close animation in steps of 5 pixels, and Update reads
 * menu input instead of play input whenever the panel is not collapsed at height 100. The stats
 * array holds health, three resource pools shown as EE, AE and SE, and experience; it is handed to
 * each gun and drives both purchases and the bars drawn by Draw2. Draw renders the world sprites
 * and Draw2 renders the HUD corner for this player's index.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;

namespace Zombie_Hunters{
	class Player:Sprite {
		
		/// <summary>
		/// Class chosen at construction; the code compares it with "healer", "warrior",
		/// "energizer", "destroyer" and "perfectionist" to pick starting stats, the special and its
		/// menu label.
		/// </summary>
		string name;
		PlayerIndex index;
		/// <summary>
		/// Pad state from the end of the previous Update; every button check compares it with the
		/// current state so a held button acts only once, on the frame it goes down.
		/// </summary>
		GamePadState prevPad;
		Texture2D blastShieldtex;
		/// <summary>
		/// Separate previous pad state kept only by waveOver, so its edge checks for Back and X do
		/// not depend on when Update last stored prevPad.
		/// </summary>
		GamePadState prevPad2;
		/// <summary>
		/// Area the blast shield image is stretched over, rebuilt each Update as a 144 by 145 box
		/// whose corner is 50 pixels up and left of the player's position.
		/// </summary>
		Rectangle specialPerf;
		Sprite legs;
		/// <summary>
		/// Shared texture table passed in by the caller; entries are looked up by fixed index, and
		/// the same array is passed on to every gun and turret created here.
		/// </summary>
		Texture2D[] texs;
		/// <summary>
		/// Labels of the menu page currently shown; each submenu replaces the whole array, and
		/// indexStrings selects into it.
		/// </summary>
		string[] strings = { "New Techniques", "Secret Techniques", "Upgrade Techniques", "Upgrade Stats", "Energy", "Forget Techniques", "Forget Secret Techniques", "Back" };
		/// <summary>
		/// Prices parallel to strings, one per entry with 0 for the Back entry; it stays null until
		/// a submenu or waveOver assigns it.
		/// </summary>
		int[] costs;
		SpriteFont font;
		Texture2D healthbar;
		AudioEngine audioEngine;
		WaveBank waveBank;
		SoundBank soundBank;
		/// <summary>
		/// Seconds the warrior or perfectionist special has been running; Update ends the special
		/// once this passes 3.
		/// </summary>
		float timer = 0;
		/// <summary>
		/// Set when the destroyer special fires; Update does not read it apart from clearing it
		/// when the panel opens, and callers can read or reset it through techinUse.
		/// </summary>
		bool usingTech = false;
		/// <summary>
		/// Frame counter for the blast shield animation; it runs from 1 to 10 and then wraps to 0.
		/// </summary>
		int timerP = 0;
		/// <summary>
		/// Blocks a second special in the same round once set; only callers can clear it, through
		/// RoundTech.
		/// </summary>
		bool usedRoundTech = false;
		bool warriorTech = false;
		/// <summary>
		/// Invincibility clock. It is 0 when inactive; a boss hit sets it to 0.1 and Update adds
		/// elapsed seconds until it passes 2, then puts it back to 0. Draw uses the value to flash
		/// the body.
		/// </summary>
		float invic = 0;
		/// <summary>
		/// Set once the class special is bought in the Secret Techniques page; the DPadDown special
		/// needs it.
		/// </summary>
		bool boughtSuper = false;
		bool usingPerfTech = false;

		/// <summary>
		/// Weapons the player owns. Index 0 is the starting gun. Purchases and the warrior special
		/// append to the end, and the forget menu removes entries only after index 0.
		/// </summary>
		List<Gun> gun = new List<Gun>();
		List<Zombie> zomList = new List<Zombie>();
		List<Money> moneystuff = new List<Money>();
		List<Turret> turrets = new List<Turret>();
		/// <summary>
		/// One HUD icon per gun, kept in the same order as gun, so adding or removing a gun must
		/// add or remove the icon at the same index.
		/// </summary>
		List<Texture2D> texList = new List<Texture2D>();

		int count = 0;
		/// <summary>
		/// Index into gun of the weapon being fired and shown; changeGun keeps it in range.
		/// </summary>
		int gunNum = 0;
		int[] stats = new int[10];  //0: current health, 1: max health, 2: current energy, 3: max energy, 4: current ammo, 5: max ammo, 6: current special energy, 7: max special energy, 8: current exp, 9: exp gained
		/// <summary>
		/// True while the shop panel is fully open or closing. waveOver sets it when the panel
		/// reaches height 220 and clears it when it returns to 100.
		/// </summary>
		bool upgradeMenu = false;
		/// <summary>
		/// HUD panel for this player. Height 100 means collapsed and 220 means fully open; waveOver
		/// steps the height by 5, and for players Three and Four it moves Y by the same amount so
		/// the panel grows upward from the bottom edge.
		/// </summary>
		Rectangle rect = new Rectangle(0, 0, 0, 0);
		/// <summary>
		/// Selected entry in strings; it wraps at both ends when moving with the stick or DPad.
		/// </summary>
		int indexStrings = 0;
		/// <summary>
		/// Name of the menu page being shown; it picks the branch that handles the A button.
		/// </summary>
		string menuName = "main";
		bool purchasedSpirit = false;
		bool purchasedEnergy = false;
		bool purchasedAura = false;
		/// <summary>
		/// Result of the last waveOver call, read back through startWave.
		/// </summary>
		bool startNewWave = false;
		bool bigMenu = true;
		/// <summary>
		/// Updated by Draw2 to whether rect has a non-zero height; read through isrectBool.
		/// </summary>
		bool rectBool = true;

		bool survivalMode = false;

		/// <summary>
		/// X position of the gun icon in the HUD, x1 for the left players and x2 for the right. It
		/// moves 20 pixels each time the panel is widened to fit larger numbers.
		/// </summary>
		int x1 = 278;
		int x2 = 893;

		/// <summary>
		/// Sets starting position, stats, panel layout and weapons from the pad index, class name
		/// and survival flag. Survival mode gives every technique at level 2 and fixes the stats.
		/// </summary>
		public Player(PlayerIndex i, Texture2D[] t, SpriteFont f, bool isSurvival, AudioEngine a, WaveBank w, SoundBank s, string type) : base(t[4], new Vector2(475, 375)) {

			blastShieldtex = t[43];

			name = type;

			// The four players start spread 10 pixels from the shared point (475, 375) in a 2 by 2
			// pattern so their sprites do not overlap.
			if (i == PlayerIndex.One) position = new Vector2(475 - 10, 375 - 10);
			if (i == PlayerIndex.Two) position = new Vector2(475 + 10, 375 - 10);
			if (i == PlayerIndex.Three) position = new Vector2(475 - 10, 375 + 10);
			if (i == PlayerIndex.Four) position = new Vector2(475 + 10, 375 + 10);

			audioEngine = a;
			waveBank = w;
			soundBank = s;
			survivalMode = isSurvival;
			index = i;
			prevPad = GamePad.GetState(index);
			prevPad2 = GamePad.GetState(index);

			texs = t;

			texList.Add(texs[36]);

			// The starting gun receives the stats array itself, so this gun sees later changes
			// made here to that same array object.
			gun.Add(new Gun(i, t[7], t[4], new Sprite(t[8], new Vector2(250, 250)), stats, texs, audioEngine, waveBank, soundBank));
			legs = new Sprite(t[1], new Vector2(475, 375));
			// Each player's HUD panel sits in its own screen corner: One top left, Two top right,
			// Three bottom left, Four bottom right, collapsed to height 100.
			if (i == PlayerIndex.One) rect = new Rectangle(45, 45, 255, 100);
			if (i == PlayerIndex.Two) rect = new Rectangle(660, 45, 255, 100);
			if (i == PlayerIndex.Three) rect = new Rectangle(45, 655, 255, 100);
			if (i == PlayerIndex.Four) rect = new Rectangle(660, 655, 255, 100);
			// Starting values for stats[0] to stats[7] by class. Classes with three-digit pools
			// (warrior and energizer at 100) get a panel 20 pixels wider and icons moved 20 pixels
			// right so the numbers fit. Names outside the five listed leave these eight entries at
			// 0.
			if (name.Equals("healer")) {
				stats[0] = 10;
				stats[1] = 10;
				stats[2] = 50;
				stats[3] = 50;
				stats[4] = 50;
				stats[5] = 50;
				stats[6] = 50;
				stats[7] = 50;        
			} else if(name.Equals("warrior")){
				stats[0] = 5;
				stats[1] = 5;
				stats[2] = 100;
				stats[3] = 100;
				stats[4] = 100;
				stats[5] = 100;
				stats[6] = 100;
				stats[7] = 100;
				rect = new Rectangle(rect.X, rect.Y, 275, rect.Height);
				x1 += 20;
				x2 += 20;
			} else if (name.Equals("energizer")) {
				stats[0] = 5;
				stats[1] = 5;
				stats[2] = 100;
				stats[3] = 100;
				stats[4] = 100;
				stats[5] = 100;
				stats[6] = 100;
				stats[7] = 100;
				rect = new Rectangle(rect.X, rect.Y, 275, rect.Height);
				x1 += 20;
				x2 += 20;

			} else if (name.Equals("perfectionist") || name.Equals("destroyer")) {
				stats[0] = 5;
				stats[1] = 5;
				stats[2] = 50;
				stats[3] = 50;
				stats[4] = 50;
				stats[5] = 50;
				stats[6] = 50;
				stats[7] = 50;
			}
			// Every player starts with 200 experience, which is also the shop currency, and
			// nothing gained yet.
			stats[8] = 200;
			stats[9] = 0;
			// Survival mode owns all seven techniques from the start; their icons are added in the
			// same order as the guns so texList stays parallel to gun.
			if (survivalMode) {
				gun.Add(new Energy_Shot(index, texs[23], texs[21], new Sprite(texs[22], new Vector2(position.X + 18, position.Y - 1)), stats, texs, audioEngine, waveBank, soundBank));
				gun.Add(new Spirit_Gun(index, texs[0], texs[5], new Sprite(texs[6], new Vector2(position.X + 18, position.Y - 1)), stats, texs, audioEngine, waveBank, soundBank));
				gun.Add(new Aura_Gun(index, texs[7], texs[4], new Sprite(texs[8], position), stats, texs, audioEngine, waveBank, soundBank));
				gun.Add(new Energy_Blast(index, texs[9], texs[10], new Sprite(texs[3], position), stats, texs, audioEngine, waveBank, soundBank));
				gun.Add(new Spirit_Bomb(index, texs[15], texs[10], new Sprite(texs[3], position), stats, texs, audioEngine, waveBank, soundBank));
				gun.Add(new Aura_Beam(index, texs[13], texs[12], new Sprite(texs[13], position), stats, texs, audioEngine, waveBank, soundBank));
				gun.Add(new Ulta_Shot(index, texs[24], texs[12], new Sprite(texs[25], position), stats, texs, audioEngine, waveBank, soundBank));

				texList.Add(texs[39]);
				texList.Add(texs[34]);
				texList.Add(texs[37]);
				texList.Add(texs[35]);
				texList.Add(texs[40]);
				texList.Add(texs[41]);
				texList.Add(texs[38]);

				// Raises every gun to level 2, the starting gun included, so nothing is left to
				// upgrade.
				for (int i1 = 0; i1 < gun.Count; i1++) {
					gun[i1].lvl = 2;
				}

				// Survival overrides the class stats with 5 health and 999 in every pool. Update
				// writes these values again each frame, so changes to them made during play do not
				// last.
				stats[0] = 5;
				stats[1] = 5;
				stats[2] = 999;
				stats[3] = 999;
				stats[4] = 999;
				stats[5] = 999;
				stats[6] = 999;
				stats[7] = 999;
				stats[8] = 0;
				stats[9] = 0;
				rect = new Rectangle(rect.X, rect.Y, 275, rect.Height);
				x1 = 298;
				x2 = 913;
			}
			font = f;
			healthbar = texs[17];
		}

		/// <summary>
		/// Per-frame logic. It ends timed specials, advances turrets, then handles either play
		/// input (move, aim, fire, special, turrets, collisions) or shop input, depending on
		/// whether the panel is collapsed. The zombies and moneys arguments may be replaced by
		/// lists returned from turrets and guns; the result is stored for zList and getMoneys.
		/// </summary>
		public void Update(GameTime gameTime, List<Zombie> zombies, List<Money> moneys, bool wa) {
			// The clock only advances once started, so a player with invic at 0 is not invincible
			// and takes the next boss hit.
			if (invic != 0) invic += (float)gameTime.ElapsedGameTime.TotalSeconds;
			if (invic > 2) invic = 0;
			audioEngine.Update();
			// Recomputed every frame so the blast shield follows the player.
			specialPerf = new Rectangle((int)(position.X - 50), (int)(position.Y - 50), 144, 145);
			// Only the timed specials count toward the 3 second limit; the healer, energizer and
			// destroyer specials act at once.
			if (warriorTech || usingPerfTech) timer+= (float)gameTime.ElapsedGameTime.TotalSeconds;
			// A Height of 100 is the collapsed panel. Any other height means the upgrade panel is
			// opening, open or closing. Any running special is ended here; only the warrior's
			// charge shot, appended as the last gun and icon, is removed.
			// usedRoundTech is set so the special cannot fire again this round.
			if (rect.Height != 100) {
				if (warriorTech || usingPerfTech || usingTech) {
					if (warriorTech) {
						changeGun(0);
						gun.RemoveAt(gun.Count - 1);
						texList.RemoveAt(texList.Count - 1);
						gunNum = 0;
					}
					warriorTech = false;
					timer = 0;
					soundBank.PlayCue("special");
					usingPerfTech = false;
					usedRoundTech = true;
					usingTech = false;
				}
			}

			// When a timed special passes 3 seconds it ends. The warrior's charge shot is the last
			// gun and icon, so removing the last entries undoes exactly what the special added;
			// the player is put back on gun 0 first, so gunNum cannot point past the shortened
			// list.
			if (timer > 3) {
				if (warriorTech) {
					changeGun(0);
					gun.RemoveAt(gun.Count - 1);
					texList.RemoveAt(texList.Count - 1);
					gunNum = 0;
				}

				warriorTech = false;
				timer = 0;
				soundBank.PlayCue("special");
				usingPerfTech = false;
			}

			// Survival keeps max health at 5, every pool at 999 and experience at 0 each frame, so
			// nothing can be bought and pools never run out.
			if (survivalMode) {
				stats[1] = 5;
				stats[2] = 999;
				stats[3] = 999;
				stats[4] = 999;
				stats[5] = 999;
				stats[6] = 999;
				stats[7] = 999;
				stats[8] = 0;
			}
			legs.Position = position;
			// Each turret receives the current lists and may return new ones, which become the
			// input to the next turret and later to the guns. A destroyed turret is removed and c
			// is stepped back so the turret that moves into its slot is not skipped.
			for (int c = 0; c < turrets.Count; c++) {
				turrets[c].Update(gameTime, zombies, moneys);
				zombies = turrets[c].getZombies;
				moneys = turrets[c].getMoneys;
				if (turrets[c].CurrentHealth <= 0) {
					turrets.Remove(turrets[c]);
					c--;
				}
			}

			GamePadState pad = GamePad.GetState(index);

			// Center of the body texture, used as the origin for shots and gun effects.
			center = new Vector2(position.X + texture.Width / 2, position.Y + texture.Height / 2);
			legs.Update(gameTime);

			// Play input is read only when the shop is closed and the panel is fully collapsed;
			// any other state goes to the menu branch below.
			if (!upgradeMenu && rect.Height == 100) {

				// Blast shield animation: with timerP going 1 to 10, frame 1 shows texs[43] and
				// frame 6 shows texs[44], each with a sound, so the image alternates every 5
				// frames while the special lasts.
				if (usingPerfTech) {
					timerP++;
					if (timerP == 6) {
						blastShieldtex = texs[44];
						soundBank.PlayCue("shoot");
					} else if (timerP == 1) {
						blastShieldtex = texs[43];
						soundBank.PlayCue("shoot");
					}
					if (timerP > 9) timerP = 0;
				}

				// Class special on a new DPadDown press. It needs campaign mode, at least one
				// zombie, a first zombie whose ToString is not one of the three boss names, the wa
				// argument true, the special bought and not yet used this round.
				if (pad.IsButtonDown(Buttons.DPadDown) && prevPad.IsButtonUp(Buttons.DPadDown)) {
					if (!survivalMode && zombies.Count > 0 && !zombies[0].ToString().Equals("Zombie_Hunters.Boss1")
                        && !zombies[0].ToString().Equals("Zombie_Hunters.Boss2") && !zombies[0].ToString().Equals("Zombie_Hunters.Boss3")) {
						if (!usedRoundTech && boughtSuper && wa) {
							if (name.Equals("healer")) {
								// Heals half of max health, rounded down, and caps at max: max 10
								// with 3 left gives 3 + 5 = 8; with 7 left it gives 12, capped to
								// 10.
								stats[0] += (int)(stats[1] * 0.5);
								if (stats[0] > stats[1]) stats[0] = stats[1];
								soundBank.PlayCue("special");
							} else if (name.Equals("warrior")) {
								warriorTech = true;
								// Gives a temporary charge shot and switches to it at once. Gun
								// changes are locked while warriorTech is set, and the shot is
								// removed after 3 seconds or when the panel opens.
								gun.Add(new ChargeShot(index, texs[43], texs[4], new Sprite(texs[8], position), stats, texs, audioEngine, waveBank, soundBank));
								texList.Add(texs[3]);
								gunNum = gun.Count - 1;
								soundBank.PlayCue("special");
							} else if (name.Equals("energizer")) {
								// Adds a quarter of each pool's max to the current value, capped
								// at the max: max 100 with 90 left gives 115, capped to 100.
								stats[2] += (int)(stats[3] * 0.25);
								if (stats[2] > stats[3]) stats[2] = stats[3];
								stats[4] += (int)(stats[5] * 0.25);
								if (stats[4] > stats[5]) stats[4] = stats[5];
								stats[6] += (int)(stats[7] * 0.25);
								if (stats[6] > stats[7]) stats[6] = stats[7];
								soundBank.PlayCue("special");
							} else if (name.Equals("destroyer")) {
								// Empties the zombie list passed in, which the caller also holds,
								// and the list stored from the last frame.
								zombies.Clear();
								zomList.Clear();
								usingTech = true;
								soundBank.PlayCue("explode");
							} else if (name.Equals("perfectionist")) {
								usingPerfTech = true;
								soundBank.PlayCue("special");
							}
							// Any special that passes the checks earns 100 experience to spend and
							// 100 gained, whichever class branch ran.
							stats[9] += 100;
							stats[8] = stats[8] + 100;
							usedRoundTech = true;
						}
					}
				}

				// Y jumps back to the starting gun. It is ignored during the warrior special so
				// the temporary charge shot stays selected.
				if (pad.IsButtonDown(Buttons.Y) && prevPad.IsButtonUp(Buttons.Y)) {
                    if (!warriorTech && gun.Count > 1) {
                        gunNum = 0;
                        this.changeGun(0);
                        soundBank.PlayCue("equip");
                    }
				}

				// Full type name of the selected gun, used below to spot the Aura Beam.
				String gunName = gun[gunNum].GetType().ToString();
				bool triggerHeld = pad.IsButtonDown(Buttons.RightTrigger);
				// Called every frame for the selected gun only.
				gun[gunNum].shoot(rotation, center, gameTime);
				// Aim angle is Atan2 of the stick's X over its Y, measured clockwise from straight
				// up in screen terms: stick right gives X 1, Y 0 and an angle of pi/2, which move
				// turns into motion to the right.
				if (pad.IsButtonDown(Buttons.RightThumbstickRight) ||
					pad.IsButtonDown(Buttons.RightThumbstickLeft) ||
					pad.IsButtonDown(Buttons.RightThumbstickUp) ||
					pad.IsButtonDown(Buttons.RightThumbstickDown)) {
					// A level 1 Aura Beam with the right trigger held freezes aiming here and
					// movement below, so the beam cannot be swept; at level 2 or with the trigger
					// released both work as usual.
					if (!gunName.Equals("Zombie_Hunters.Aura_Beam") || gun[gunNum].lvl == 2 || !triggerHeld)
						rotation = (float)Math.Atan2(pad.ThumbSticks.Right.X, pad.ThumbSticks.Right.Y);
				}
				// When the left stick is pushed the player moves; when it is not, or the Aura Beam
				// lock applies, the legs switch to the standing texture and velocity is cleared.
				if (pad.IsButtonDown(Buttons.LeftThumbstickRight) ||
					pad.IsButtonDown(Buttons.LeftThumbstickLeft) ||
					pad.IsButtonDown(Buttons.LeftThumbstickUp) ||
					pad.IsButtonDown(Buttons.LeftThumbstickDown)) {
					if (!gunName.Equals("Zombie_Hunters.Aura_Beam") || gun[gunNum].lvl == 2 || !triggerHeld)
						move((float)Math.Atan2(pad.ThumbSticks.Left.X, pad.ThumbSticks.Left.Y));
					else {
						legs.Texture = texs[3];
						velocity = new Vector2(0, 0);
					}
				} else {
					legs.Texture = texs[3];
					velocity = new Vector2(0, 0);
				}

				// Shoulder buttons cycle through guns with wrap-around and are locked during the
				// warrior special. The sound plays only when there is more than one gun.
				if (pad.IsButtonDown(Buttons.RightShoulder) && prevPad.IsButtonUp(Buttons.RightShoulder)) {
                    if (!warriorTech) {
                        changeGun(1);
                        if (gun.Count > 1) soundBank.PlayCue("equip");
                    }
				} else if (pad.IsButtonDown(Buttons.LeftShoulder) && prevPad.IsButtonUp(Buttons.LeftShoulder)) {
                    if (!warriorTech) {
                        changeGun(-1);
                        if (gun.Count > 1) soundBank.PlayCue("equip");
                    }
				}

				// DPad Left, Right and Up place the energy turret, aura turret and spirit cannon.
				// Each needs the matching purchase, no turret of that type already standing
				// (checked by full type name) and at least 25 in the matching pool (EE, AE or SE),
				// which it spends.
				if (pad.IsButtonDown(Buttons.DPadLeft) && prevPad.IsButtonUp(Buttons.DPadLeft)) {
					if (purchasedEnergy) {
						bool energy = false;
						foreach (Turret t in turrets) {
							if (t.GetType().ToString().Equals("Zombie_Hunters.Energy_Turret"))
								energy = true;
						}
						if (!energy && stats[2] >= 25) {
							turrets.Add(new Energy_Turret(texs[18], texs[9], position, texs, audioEngine, waveBank, soundBank));
							stats[2] -= 25;
						}
					}
				}
				if (pad.IsButtonDown(Buttons.DPadRight) && prevPad.IsButtonUp(Buttons.DPadRight)) {
					if (purchasedAura) {
						bool aura = false;
						foreach (Turret t in turrets) {
							if (t.GetType().ToString().Equals("Zombie_Hunters.Aura_Turret"))
								aura = true;
						}
						if (!aura && stats[4] >= 25) {
							turrets.Add(new Aura_Turret(texs[19], texs[7], position, texs, audioEngine, waveBank, soundBank));
							stats[4] -= 25;
						}
					}
				}
				if (pad.IsButtonDown(Buttons.DPadUp) && prevPad.IsButtonUp(Buttons.DPadUp)) {
					if (purchasedSpirit) {
						bool spirit = false;
						foreach (Turret t in turrets) {
							if (t.GetType().ToString().Equals("Zombie_Hunters.Spirit_Cannon"))
								spirit = true;
						}
						if (!spirit && stats[6] >= 25) {
							turrets.Add(new Spirit_Cannon(texs[20], texs[0], position, texs, audioEngine, waveBank, soundBank));
							stats[6] -= 25;
						}
					}
				}


				// Every owned gun is updated, not just the selected one, so shots already fired by
				// other guns keep moving and hitting. The lists pass through the guns in order,
				// like the turret loop.
				foreach (Gun g in gun) {
					g.doStuff(rotation, new Vector2(position.X + texture.Width / 2, position.Y + texture.Height / 2), new Vector2(8, 28));
					g.list(zombies, moneys);
					// Each unit returned from the gun adds 1 to spendable experience and 5 to
					// gained experience: 3 gives +3 and +15.
					int num = g.updateMoney();
					stats[8] += num;
					stats[9] += num * 5;
					// stats is replaced by the array the gun returns, after the money from this
					// gun has been added; after the loop it holds whatever the last gun returned.
					stats = g.updateAmmo;
					zombies = g.getZombies;
					moneys = g.getMoneys;
				}
				// Contact checks against every zombie. Removing an entry steps i2 back so the next
				// zombie, now at the same index, is still checked.
				for (int i2 = 0; i2 < zombies.Count; i2++) {
					if (usingPerfTech) {
						// While the blast shield is up, any zombie within 77 pixels of the
						// player's center is destroyed for 100 gained and 20 spendable experience,
						// and the player takes no damage.
						if (zombies[i2] != null && Vector2.Distance(this.Center, zombies[i2].Center) < 77) {
							zombies.Remove(zombies[i2]);
							soundBank.PlayCue("hit");
							stats[9] += 100;
							stats[8] += 20;
							i2--;
						}
					} else {
						// Contact range is 25 pixels between centers.
						if (zombies[i2] != null && Vector2.Distance(this.Center, zombies[i2].Center) < 25) {
							// Whether the round is a boss round is judged from the first zombie in
							// the list. A boss is not removed on contact; it costs 1 health only
							// when invic is 0 and then starts the invincibility clock, so the next
							// loss can happen about 1.9 seconds later.
							if (zombies[0].ToString().Equals("Zombie_Hunters.Boss1") || zombies[0].ToString().Equals("Zombie_Hunters.Boss2") || zombies[0].ToString().Equals("Zombie_Hunters.Boss3")) {
								if (invic == 0) {
									invic = 0.1f;
									soundBank.PlayCue("hit");
									stats[0] -= 1;
								}

							} else {
								// An ordinary zombie is used up on contact: it is removed and
								// costs 1 health.
								zombies.Remove(zombies[i2]);
								soundBank.PlayCue("hit");
								i2--;
								stats[0] -= 1;
							}
						}
					}
				}

			} else { 
				// Menu mode: the player stands still while the shop panel is open or moving.
				velocity = new Vector2(0, 0);

				// Stick down or DPad down moves the selection down, wrapping from the last entry
				// to the first.
				if (pad.IsButtonDown(Buttons.LeftThumbstickDown) && prevPad.IsButtonUp(Buttons.LeftThumbstickDown)
					|| pad.IsButtonDown(Buttons.DPadDown) && prevPad.IsButtonUp(Buttons.DPadDown)) {
					if (indexStrings + 1 > strings.Length - 1) indexStrings = 0;
					else indexStrings++;
				} else if (pad.IsButtonDown(Buttons.LeftThumbstickUp) && prevPad.IsButtonUp(Buttons.LeftThumbstickUp)
					|| pad.IsButtonDown(Buttons.DPadUp) && prevPad.IsButtonUp(Buttons.DPadUp)) {
					// Stick up or DPad up moves the selection up, wrapping from the first entry to
					// the last; nothing happens while the selected entry is null.
					if (strings[indexStrings] != null) {
						if (indexStrings - 1 < 0) indexStrings = strings.Length - 1;
						else indexStrings--;
					}
				} else if (pad.IsButtonDown(Buttons.A) && prevPad.IsButtonUp(Buttons.A)) {

					// A on the main page opens the chosen submenu by replacing strings and costs;
					// the order of the main entries fixes which indexStrings value opens which
					// page.
					if (menuName.Equals("main")) {
						if (indexStrings == 0) {
							menuName = "newtechs";
							strings = new string[8];
							strings[0] = "Energy Shot";
							strings[1] = "Spirit Gun";
							strings[2] = "Aura Gun";
							strings[3] = "Energy Blast";
							strings[4] = "Spirit Bomb";
							strings[5] = "Aura Beam";
							strings[6] = "Ulta Shot";
							strings[7] = "Back";

							// Prices for the seven techniques; Back costs 0.
							costs = new int[8];
							costs[0] = 400;
							costs[1] = 800;
							costs[2] = 1200;
							costs[3] = 2400;
							costs[4] = 1600;
							costs[5] = 3500;
							costs[6] = 5000;
							costs[7] = 0;

							// Owned techniques are priced 0. Draw2 then shows no price, and the
							// buy branch finds the gun already present and does nothing.
							for (int j = 0; j < gun.Count; j++) {
								if (gun[j].GetType().ToString().Equals("Zombie_Hunters.Energy_Shot")) {
									costs[0] = 0;
								} else if (gun[j].GetType().ToString().Equals("Zombie_Hunters.Spirit_Gun")) {
									costs[1] = 0;
								} else if (gun[j].GetType().ToString().Equals("Zombie_Hunters.Aura_Gun")) {
									costs[2] = 0;
								} else if (gun[j].GetType().ToString().Equals("Zombie_Hunters.Energy_Blast")) {
									costs[3] = 0;
								} else if (gun[j].GetType().ToString().Equals("Zombie_Hunters.Spirit_Bomb")) {
									costs[4] = 0;
								} else if (gun[j].GetType().ToString().Equals("Zombie_Hunters.Aura_Beam")) {
									costs[5] = 0;
								} else if (gun[j].GetType().ToString().Equals("Zombie_Hunters.Ulta_Shot")) {
									costs[6] = 0;
								}
							}
						} else if (indexStrings == 1) {
							// Secret Techniques page: three turrets and the class special, whose
							// label depends on name. A name outside the five leaves entry 3 null.
							menuName = "energyturrets";
							strings = new string[5];
							strings[0] = "Spirit Cannon";
							strings[1] = "Energy Turret";
							strings[2] = "Aura Turret";
							if (name.Equals("warrior"))
								strings[3] = "Charge Beam";
							else if (name.Equals("healer"))
								strings[3] = "Heal";
							else if (name.Equals("energizer"))
								strings[3] = "Energy Boost";
							else if (name.Equals("energizer"))
								strings[3] = "Energy Boost";
							else if (name.Equals("destroyer"))
								strings[3] = "Wrath";
							else if (name.Equals("perfectionist"))
								strings[3] = "Blast Shield";
							strings[4] = "Back";

							costs = new int[5];
							// Turrets cost 2000 and the special 1000, or 0 once owned.
							if (!purchasedSpirit) costs[0] = 2000;
							else costs[0] = 0;
							if (!purchasedEnergy) costs[1] = 2000;
							else costs[1] = 0;
							if (!purchasedAura) costs[2] = 2000;
							else costs[2] = 0;
							if (!boughtSuper) costs[3] = 1000;
							else costs[3] = 0;
							costs[4] = 0;
						} else if (indexStrings == 2) {
							// Upgrade page lists every gun after the starting one, so entry j
							// stands for gun[j + 1]; the last entry is Back. With only the
							// starting gun the page holds just Back.
							menuName = "upgradetechs";
							strings = new string[gun.Count];
							costs = new int[gun.Count];
							for (int j = 0; j < gun.Count - 1; j++) {
								// The first 15 characters of the full type name are the namespace
								// and its dot, so "Zombie_Hunters.Energy_Shot" becomes
								// "Energy_Shot"; the inner loop then turns underscores into
								// spaces, giving "Energy Shot".
								strings[j] = ((gun[j + 1]).GetType()).ToString().Substring(15, (gun[j + 1]).GetType().ToString().Length - 15);
								for (int u = 0; u < strings[j].Length - 1; u++) {
									if (strings[j].Substring(u, 1).Equals("_")) {
										strings[j] = strings[j].Substring(0, u) + " " + strings[j].Substring(u + 1, strings[j].Length - u - 1);
									}
								}
								// Level 2 is the top level here, so such a gun shows no price and
								// the upgrade branch skips it.
								if (gun[j + 1].lvl == 2)
									costs[j] = 0;
								else
									costs[j] = 2000;
							}
							strings[gun.Count - 1] = "Back";
							costs[gun.Count - 1] = 0;
						} else if (indexStrings == 3) {
							// Stat page: max health costs 250 and each pool's max costs 125.
							menuName = "upgradestats";
							strings = new string[5];
							strings[0] = "Max Health";
							strings[1] = "Max EE";
							strings[2] = "Max AE";
							strings[3] = "Max SE";
							strings[4] = "Back";

							costs = new int[5];
							costs[0] = 250;
							costs[1] = 125;
							costs[2] = 125;
							costs[3] = 125;
							costs[4] = 0;
						} else if (indexStrings == 4) {
							// Refill page: each refill costs 25 experience.
							menuName = "energy";
							strings = new string[5];
							strings[0] = "Health";
							strings[1] = "EE";
							strings[2] = "AE";
							strings[3] = "SE";
							strings[4] = "Back";

							costs = new int[5];
							costs[0] = 25;
							costs[1] = 25;
							costs[2] = 25;
							costs[3] = 25;
							costs[4] = 0;
						} else if (indexStrings == 5) {
							// Forget page: same layout as the upgrade page, entry j for gun[j +
							// 1], but costs holds the refund paid back on forgetting.
							menuName = "forgettechs";
							strings = new string[gun.Count];
							costs = new int[gun.Count];
							for (int j = 0; j < gun.Count - 1; j++) {
								strings[j] = ((gun[j + 1]).GetType()).ToString().Substring(15, (gun[j + 1]).GetType().ToString().Length - 15);
								for (int u = 0; u < strings[j].Length - 1; u++) {
									if (strings[j].Substring(u, 1).Equals("_")) {
										strings[j] = strings[j].Substring(0, u) + " " + strings[j].Substring(u + 1, strings[j].Length - u - 1);
									}
								}

								// Refunds by technique and level; for every technique the level 2
								// refund is 1000 more than the level 1 refund. A gun not in this
								// table, such as the charge shot, refunds 0.
								if (strings[j].Equals("Aura Beam") && gun[j + 1].lvl == 1)
									costs[j] = 1800;
								else if (strings[j].Equals("Aura Beam") && gun[j + 1].lvl == 2)
									costs[j] = 2800;
								else if (strings[j].Equals("Aura Gun") && gun[j + 1].lvl == 1)
									costs[j] = 600;
								else if (strings[j].Equals("Aura Gun") && gun[j + 1].lvl == 2)
									costs[j] = 1600;
								else if (strings[j].Equals("Energy Blast") && gun[j + 1].lvl == 1) {
									costs[j] = 1200;
								} else if (strings[j].Equals("Energy Blast") && gun[j + 1].lvl == 2)
									costs[j] = 2200;
								else if (strings[j].Equals("Spirit Bomb") && gun[j + 1].lvl == 1)
									costs[j] = 800;
								else if (strings[j].Equals("Spirit Bomb") && gun[j + 1].lvl == 2)
									costs[j] = 1800;
								else if (strings[j].Equals("Spirit Gun") && gun[j + 1].lvl == 1) {
									costs[j] = 400;
								} else if (strings[j].Equals("Spirit Gun") && gun[j + 1].lvl == 2)
									costs[j] = 1400;
								else if (strings[j].Equals("Energy Shot") && gun[j + 1].lvl == 1) {
									costs[j] = 200;
								} else if (strings[j].Equals("Energy Shot") && gun[j + 1].lvl == 2)
									costs[j] = 1200;
								else if (strings[j].Equals("Ulta Shot") && gun[j + 1].lvl == 1) {
									costs[j] = 2500;
								} else if (strings[j].Equals("Ulta Shot") && gun[j + 1].lvl == 2)
									costs[j] = 3500;
							}
							strings[gun.Count - 1] = "Back";
							costs[gun.Count - 1] = 0;
						} else if (indexStrings == 6) { 
							// Forget Secret Techniques page lists only what is owned, with turrets
							// refunding 1000 and the special 500.
							menuName = "forgetturrets";

							int amount = 0;

							// Fixed slots 0 to 3 for spirit cannon, energy turret, aura turret and
							// special; unowned slots stay null and are skipped when the page is
							// built.
							string[] strs = new string[4];

							if (purchasedSpirit) {
								amount++;
								strs[0] = "Spirit Cannon";
							}
							if (purchasedEnergy) {
								amount++;
								strs[1] = "Energy Turret";
							}
							if (purchasedAura) {
								amount++;
								strs[2] = "Aura Turret";
							}
							if (boughtSuper) {
								amount++;
								if (name.Equals("warrior"))
									strs[3] = "Charge Beam";
								else if (name.Equals("healer"))
									strs[3] = "Heal";
								else if (name.Equals("energizer"))
									strs[3] = "Energy Boost";
								else if (name.Equals("destroyer"))
									strs[3] = "Wrath";
								else if (name.Equals("perfectionist"))
									strs[3] = "Blast Shield";
							}

							// Owned entries are packed in slot order followed by Back: owning the
							// spirit cannon and aura turret gives "Spirit Cannon", "Aura Turret",
							// "Back" with costs 1000, 1000, 0.
							strings = new string[amount + 1];
							costs = new int[amount + 1];

							int ol = 0;
							for (int i = 0; i < 4; i++) {
								if (strs[i] != null) {
									strings[ol] = strs[i];
									if(strings[ol].Equals("Charge Beam") || strings[ol].Equals("Heal") || strings[ol].Equals("Energy Boost") 
										|| strings[ol].Equals("Wrath") || strings[ol].Equals("Blast Shield"))
										costs[ol] = 500;
									else
										costs[ol] = 1000;
									ol++;
								}
							}

							strings[amount] = "Back";
							costs[amount] = 0;
						} else if (indexStrings == 7) {
							// Back on the main menu shrinks the panel by 5 (bottom-row panels also
							// move down 5). From then on waveOver keeps shrinking it 5 per call
							// until it reaches 100 and closes the menu.
							rect.Height -= 5;
							if (index == PlayerIndex.Three || index == PlayerIndex.Four)
								rect.Y += 5;
						}
						// Every submenu opened from the main page starts with its first entry
						// selected.
						indexStrings = 0;
					} else if (menuName.Equals("newtechs")) {
						// Buying needs enough experience for the selected price. Each technique
						// branch first scans for a gun of that type so it cannot be bought twice.
						if (stats[8] >= costs[indexStrings])
							if (indexStrings == 0) {
								bool l = false;
								for (int i = 0; i < gun.Count; i++) {
									if (gun[i].GetType().ToString().Equals("Zombie_Hunters.Energy_Shot")) {
										l = true;
									}
								}
								// A purchase appends the gun and its icon together to keep gun and
								// texList parallel, spends the price, shows it as owned and adds
								// 700 gained. Perfectionists get new techniques at level 2
								// straight away.
								if (!l) {
									gun.Add(new Energy_Shot(index, texs[23], texs[21], new Sprite(texs[22], new Vector2(position.X + 18, position.Y - 1)), stats, texs, audioEngine, waveBank, soundBank));
									stats[8] -= costs[indexStrings];
									costs[indexStrings] = 0;
									stats[9] += 700;
									texList.Add(texs[39]);
									if (name.Equals("perfectionist"))
										gun[gun.Count - 1].lvl = 2;
								}
							} else if (indexStrings == 1) {
								bool l = false;
								for (int i = 0; i < gun.Count; i++) {
									if (gun[i].GetType().ToString().Equals("Zombie_Hunters.Spirit_Gun")) {
										l = true;
									}
								}
								if (!l) {
									gun.Add(new Spirit_Gun(index, texs[0], texs[5], new Sprite(texs[6], new Vector2(position.X + 18, position.Y - 1)), stats, texs, audioEngine, waveBank, soundBank));
									stats[8] -= costs[indexStrings];
									costs[indexStrings] = 0;
									stats[9] += 700;
									texList.Add(texs[34]);
									if (name.Equals("perfectionist"))
										gun[gun.Count - 1].lvl = 2;
								}
							} else if (indexStrings == 2) {
								bool l = false;
								for (int i = 0; i < gun.Count; i++) {
									if (gun[i].GetType().ToString().Equals("Zombie_Hunters.Aura_Gun")) {
										l = true;
									}
								}
								if (!l) {
									gun.Add(new Aura_Gun(index, texs[7], texs[4], new Sprite(texs[8], position), stats, texs, audioEngine, waveBank, soundBank));
									stats[8] -= costs[indexStrings];
									costs[indexStrings] = 0;
									stats[9] += 700;
									texList.Add(texs[37]);
									if (name.Equals("perfectionist"))
										gun[gun.Count - 1].lvl = 2;
								}
							} else if (indexStrings == 3) {
								bool l = false;
								for (int i = 0; i < gun.Count; i++) {
									if (gun[i].GetType().ToString().Equals("Zombie_Hunters.Energy_Blast")) {
										l = true;
									}
								}
								if (!l) {
									gun.Add(new Energy_Blast(index, texs[9], texs[10], new Sprite(texs[3], position), stats, texs, audioEngine, waveBank, soundBank));
									stats[8] -= costs[indexStrings];
									costs[indexStrings] = 0;
									stats[9] += 700;
									texList.Add(texs[35]);
									if (name.Equals("perfectionist"))
										gun[gun.Count - 1].lvl = 2;
								}
							} else if (indexStrings == 4) {
								bool l = false;
								for (int i = 0; i < gun.Count; i++) {
									if (gun[i].GetType().ToString().Equals("Zombie_Hunters.Spirit_Bomb")) {
										l = true;
									}
								}
								if (!l) {
									gun.Add(new Spirit_Bomb(index, texs[15], texs[10], new Sprite(texs[3], position), stats, texs, audioEngine, waveBank, soundBank));
									stats[8] -= costs[indexStrings];
									costs[indexStrings] = 0;
									stats[9] += 700;
									texList.Add(texs[40]);
									if (name.Equals("perfectionist"))
										gun[gun.Count - 1].lvl = 2;
								}
							} else if (indexStrings == 5) {
								bool l = false;
								for (int i = 0; i < gun.Count; i++) {
									if (gun[i].GetType().ToString().Equals("Zombie_Hunters.Aura_Beam")) {
										l = true;
									}
								}
								if (!l) {
									gun.Add(new Aura_Beam(index, texs[13], texs[12], new Sprite(texs[13], position), stats, texs, audioEngine, waveBank, soundBank));
									stats[8] -= costs[indexStrings];
									costs[indexStrings] = 0;
									stats[9] += 700;
									texList.Add(texs[41]);
									if (name.Equals("perfectionist"))
										gun[gun.Count - 1].lvl = 2;
								}
							} else if (indexStrings == 6) {
								bool l = false;
								for (int i = 0; i < gun.Count; i++) {
									if (gun[i].GetType().ToString().Equals("Zombie_Hunters.Ulta_Shot")) {
										l = true;
									}
								}
								if (!l) {
									gun.Add(new Ulta_Shot(index, texs[24], texs[12], new Sprite(texs[25], position), stats, texs, audioEngine, waveBank, soundBank));
									stats[8] -= costs[indexStrings];
									costs[indexStrings] = 0;
									stats[9] += 700;
									texList.Add(texs[38]);
									if (name.Equals("perfectionist"))
										gun[gun.Count - 1].lvl = 2;
								}
							}
						// Back returns to the main page. Its price is 0, so the check above always
						// passes for it without buying anything.
						if (indexStrings == 7) {
							menuName = "main";
							strings = new string[8];
							strings[0] = "New Techniques";
							strings[1] = "Secret Techniques";
							strings[2] = "Upgrade Techniques";
							strings[3] = "Upgrade Stats";
							strings[4] = "Energy";
							strings[5] = "Forget Techniques";
							strings[6] = "Forget Secret Techniques";
							strings[7] = "Back";
							indexStrings = 0;
						}
					} else if (menuName.Equals("energyturrets")) {
						// Each purchase flag is set once; a second A on an owned entry finds the
						// flag set and does nothing. Turrets add 1300 gained experience and the
						// special 2000.
						if (stats[8] >= costs[indexStrings]) {
							if (indexStrings == 0 && !purchasedSpirit) {
								stats[8] -= costs[indexStrings];
								purchasedSpirit = true;
								costs[0] = 0;
								stats[9] += 1300;
							} else if (indexStrings == 1 && !purchasedEnergy) {
								stats[8] -= costs[indexStrings];
								purchasedEnergy = true;
								costs[1] = 0;
								stats[9] += 1300;
							} else if (indexStrings == 2 && !purchasedAura) {
								stats[8] -= costs[indexStrings];
								purchasedAura = true;
								costs[2] = 0;
								stats[9] += 1300;
							}
							// The special is checked in its own if rather than in the chain above,
							// but it still needs index 3 and an unbought special.
							if (indexStrings == 3 && !boughtSuper) {
								stats[8] -= costs[indexStrings];
								boughtSuper = true;
								costs[3] = 0;
								stats[9] += 2000;
							}
						}
						if (indexStrings == 4) {
							menuName = "main";
							strings = new string[8];
							strings[0] = "New Techniques";
							strings[1] = "Secret Techniques";
							strings[2] = "Upgrade Techniques";
							strings[3] = "Upgrade Stats";
							strings[4] = "Energy";
							strings[5] = "Forget Techniques";
							strings[6] = "Forget Secret Techniques";
							strings[7] = "Back";
							indexStrings = 0;
						}
					} else if (menuName.Equals("upgradetechs")) {
						// Back sits at the last index, gun.Count - 1, because the page has one
						// entry per gun after the first plus Back.
						if (indexStrings == gun.Count - 1) {
							menuName = "main";
							strings = new string[8];
							strings[0] = "New Techniques";
							strings[1] = "Secret Techniques";
							strings[2] = "Upgrade Techniques";
							strings[3] = "Upgrade Stats";
							strings[4] = "Energy";
							strings[5] = "Forget Techniques";
							strings[6] = "Forget Secret Techniques";
							strings[7] = "Back";
							indexStrings = 0;
						} else if (stats[8] >= costs[indexStrings])
							if (gun[indexStrings + 1].lvl == 1) {
								stats[8] -= costs[indexStrings];
								gun[indexStrings + 1].lvl = 2;
								costs[indexStrings] = 0;
								stats[9] += 500;

							}
					} else if (menuName.Equals("upgradestats")) {
						// The price is taken before the branch runs; Back has price 0, so choosing
						// it takes nothing and only reruns the width check below.
						if (stats[8] >= costs[indexStrings]) {
							stats[8] -= costs[indexStrings];
							if (indexStrings == 0) {
								// Max health rises by 1 and each pool's max by 10; the current
								// value rises by the same amount so the bar does not drop.
								stats[0]++;
								stats[1]++;
								stats[9] += 30;
							} else if (indexStrings == 1) {
								stats[2] += 10;
								stats[3] += 10;
								stats[9] += 10;
							} else if (indexStrings == 2) {
								stats[4] += 10;
								stats[5] += 10;
								stats[9] += 10;
							} else if (indexStrings == 3) {
								stats[6] += 10;
								stats[7] += 10;
								stats[9] += 10;
							}
							// The panel width follows the largest max value so the "current/max"
							// text fits: any max over 999 gives width 295, over 99 gives 275,
							// otherwise 255, with the icon positions moved to match.
							if (stats[1] > 999 || stats[3] > 999 || stats[5] > 999 || stats[7] > 999) {
								rect = new Rectangle(rect.X, rect.Y, 295, rect.Height);
								x1 = 318;
								x2 = 933;
							} else if (stats[1] > 99 || stats[3] > 99 || stats[5] > 99 || stats[7] > 99) {
								rect = new Rectangle(rect.X, rect.Y, 275, rect.Height);
								x1 = 298;
								x2 = 913;
							} else {
								rect = new Rectangle(rect.X, rect.Y, 255, rect.Height);
								x1 = 278;
								x2 = 893;
							}
						}
						if (indexStrings == 4) {
							menuName = "main";
							strings = new string[8];
							strings[0] = "New Techniques";
							strings[1] = "Secret Techniques";
							strings[2] = "Upgrade Techniques";
							strings[3] = "Upgrade Stats";
							strings[4] = "Energy";
							strings[5] = "Forget Techniques";
							strings[6] = "Forget Secret Techniques";
							strings[7] = "Back";
							indexStrings = 0;
						}
					} else if (menuName.Equals("energy")) {
						// A refill is only sold when the value is below its max, so a full bar
						// costs nothing.
						if (stats[8] >= costs[indexStrings]) {
							if (indexStrings == 0 && stats[1] != stats[0]) {
								// Health gains 5 and is then set to max whenever it lies within 20
								// of max, so with max health under 20 any refill fills it: max 10
								// with 3 left gives 8, then 28 > 10, so 10.
								stats[0] += 5;
								if ((stats[0] + 20 > stats[1])) stats[0] = stats[1];
								stats[8] -= costs[indexStrings];
								stats[9] += 2;
							} else if (indexStrings == 1 && stats[3] != stats[2]) {
								// Each pool gains 20 and is then set to max if another 20 would
								// pass it: max 100 with 30 left gives 50 and stays there; with 70
								// left it gives 90, then 110 > 100, so 100.
								stats[2] += 20;
								if ((stats[2] + 20 > stats[3])) stats[2] = stats[3];
								stats[8] -= costs[indexStrings];
								stats[9] += 1;
							} else if (indexStrings == 2 && stats[5] != stats[4]) {
								stats[4] += 20;
								if ((stats[4] + 20 > stats[5])) stats[4] = stats[5];
								stats[8] -= costs[indexStrings];
								stats[9] += 1;
							} else if (indexStrings == 3 && stats[7] != stats[6]) {
								stats[6] += 20;
								if ((stats[6] + 20 > stats[7])) stats[6] = stats[7];
								stats[8] -= costs[indexStrings];
								stats[9] += 1;
							}
						}
						if (indexStrings == 4) {
							menuName = "main";
							strings = new string[8];
							strings[0] = "New Techniques";
							strings[1] = "Secret Techniques";
							strings[2] = "Upgrade Techniques";
							strings[3] = "Upgrade Stats";
							strings[4] = "Energy";
							strings[5] = "Forget Techniques";
							strings[6] = "Forget Secret Techniques";
							strings[7] = "Back";
							indexStrings = 0;
						}
					} else if (menuName.Equals("forgettechs")) {
						// Back is at gun.Count - 1 for the same reason as on the upgrade page.
						if (indexStrings == gun.Count - 1) {
							menuName = "main";
							strings = new string[8];
							strings[0] = "New Techniques";
							strings[1] = "Secret Techniques";
							strings[2] = "Upgrade Techniques";
							strings[3] = "Upgrade Stats";
							strings[4] = "Energy";
							strings[5] = "Forget Techniques";
							strings[6] = "Forget Secret Techniques";
							strings[7] = "Back";
							indexStrings = 0;
						} else {
							// Refunds the listed price into spendable experience, then removes the
							// gun and its icon at the same index so the two lists stay parallel.
							stats[8] += costs[indexStrings];
							gun.Remove(gun[indexStrings + 1]);
							texList.Remove(texList[indexStrings + 1]);
							// The page is rebuilt at once from the shorter gun list, with the same
							// refund table as when it was opened.
							strings = new string[gun.Count];
							costs = new int[gun.Count];
							for (int j = 0; j < gun.Count - 1; j++) {
								strings[j] = ((gun[j + 1]).GetType()).ToString().Substring(15, (gun[j + 1]).GetType().ToString().Length - 15);
								for (int u = 0; u < strings[j].Length - 1; u++) {
									if (strings[j].Substring(u, 1).Equals("_")) {
										strings[j] = strings[j].Substring(0, u) + " " + strings[j].Substring(u + 1, strings[j].Length - u - 1);
									}
								}

								if (strings[j].Equals("Aura Beam") && gun[j + 1].lvl == 1)
									costs[j] = 1800;
								else if (strings[j].Equals("Aura Beam") && gun[j + 1].lvl == 2)
									costs[j] = 2800;
								else if (strings[j].Equals("Aura Gun") && gun[j + 1].lvl == 1)
									costs[j] = 600;
								else if (strings[j].Equals("Aura Gun") && gun[j + 1].lvl == 2)
									costs[j] = 1600;
								else if (strings[j].Equals("Energy Blast") && gun[j + 1].lvl == 1) {
									costs[j] = 1200;
								} else if (strings[j].Equals("Energy Blast") && gun[j + 1].lvl == 2)
									costs[j] = 2200;
								else if (strings[j].Equals("Spirit Bomb") && gun[j + 1].lvl == 1)
									costs[j] = 800;
								else if (strings[j].Equals("Spirit Bomb") && gun[j + 1].lvl == 2)
									costs[j] = 1800;
								else if (strings[j].Equals("Spirit Gun") && gun[j + 1].lvl == 1) {
									costs[j] = 400;
								} else if (strings[j].Equals("Spirit Gun") && gun[j + 1].lvl == 2)
									costs[j] = 1400;
								else if (strings[j].Equals("Energy Shot") && gun[j + 1].lvl == 1) {
									costs[j] = 200;
								} else if (strings[j].Equals("Energy Shot") && gun[j + 1].lvl == 2)
									costs[j] = 1200;
								else if (strings[j].Equals("Ulta Shot") && gun[j + 1].lvl == 1) {
									costs[j] = 2500;
								} else if (strings[j].Equals("Ulta Shot") && gun[j + 1].lvl == 2)
									costs[j] = 3500;
							}
							// The player is moved to the starting gun and its texture, since the
							// removed gun may have been the selected one or may have shifted
							// gunNum's target.
							gunNum = 0;
							strings[gun.Count - 1] = "Back";
							costs[gun.Count - 1] = 0;
							texture = gun[gunNum].getImage;
						}
					} else if (menuName.Equals("forgetturrets")) {
						// Back is always the last entry because the page is packed with Back at
						// the end.
						if (indexStrings == strings.Length - 1) {
							menuName = "main";
							strings = new string[8];
							strings[0] = "New Techniques";
							strings[1] = "Secret Techniques";
							strings[2] = "Upgrade Techniques";
							strings[3] = "Upgrade Stats";
							strings[4] = "Energy";
							strings[5] = "Forget Techniques";
							strings[6] = "Forget Secret Techniques";
							strings[7] = "Back";
							indexStrings = 0;
						} else {
							// The page holds at most four owned items, so the selected item sits
							// at strings.Length - 5 up to strings.Length - 2. Each check matches
							// the selection with one of those positions, then clears the matching
							// purchase flag by label and refunds 1000 for a turret or 500 for the
							// special.
							if (indexStrings == strings.Length - 5) {
								if (strings[strings.Length - 5] == "Aura Turret") {
									purchasedAura = false;
									stats[8] += 1000;
								} else if (strings[strings.Length - 5] == "Energy Turret") {
									purchasedEnergy = false;
									stats[8] += 1000;
								} else if (strings[strings.Length - 5] == "Spirit Cannon") {
									purchasedSpirit = false;
									stats[8] += 1000;
								} else if (strings[strings.Length - 5].Equals("Charge Beam") || strings[strings.Length - 5].Equals("Heal") ||
									strings[strings.Length - 5].Equals("Energy Boost") || strings[strings.Length - 5].Equals("Wrath") || strings[strings.Length - 5].Equals("Blast Shield")) {
									boughtSuper = false;
									stats[8] += 500;
								}
							}
							if (indexStrings == strings.Length - 4) {
								if (strings[strings.Length - 4] == "Aura Turret") {
									purchasedAura = false;
									stats[8] += 1000;
								} else if (strings[strings.Length - 4] == "Energy Turret") {
									purchasedEnergy = false;
									stats[8] += 1000;
								} else if (strings[strings.Length - 4] == "Spirit Cannon") {
									purchasedSpirit = false;
									stats[8] += 1000;
								} else if (strings[strings.Length - 4].Equals("Charge Beam") || strings[strings.Length - 4].Equals("Heal") ||
									strings[strings.Length - 4].Equals("Energy Boost") || strings[strings.Length - 4].Equals("Wrath") || strings[strings.Length - 4].Equals("Blast Shield")) {
									boughtSuper = false;
									stats[8] += 500;
								}
							} else if (indexStrings == strings.Length - 3) {
								if (strings[strings.Length - 3] == "Aura Turret") {
									purchasedAura = false;
									stats[8] += 1000;
								} else if (strings[strings.Length - 3] == "Energy Turret") {
									purchasedEnergy = false;
									stats[8] += 1000;
								} else if (strings[strings.Length - 3] == "Spirit Cannon") {
									purchasedSpirit = false;
									stats[8] += 1000;
								} else if (strings[strings.Length - 3].Equals("Charge Beam") || strings[strings.Length - 3].Equals("Heal") ||
									strings[strings.Length - 3].Equals("Energy Boost") || strings[strings.Length - 3].Equals("Wrath") || strings[strings.Length - 3].Equals("Blast Shield")) {
									boughtSuper = false;
									stats[8] += 500;
								}
							} else if (indexStrings == strings.Length - 2) {
								if (strings[strings.Length - 2] == "Aura Turret") {
									purchasedAura = false;
									stats[8] += 1000;
								} else if (strings[strings.Length - 2] == "Energy Turret") {
									purchasedEnergy = false;
									stats[8] += 1000;
								} else if (strings[strings.Length - 2] == "Spirit Cannon") {
									purchasedSpirit = false;
									stats[8] += 1000;
								} else if (strings[strings.Length - 2].Equals("Charge Beam") || strings[strings.Length - 2].Equals("Heal") ||
									strings[strings.Length - 2].Equals("Energy Boost") || strings[strings.Length - 2].Equals("Wrath") || strings[strings.Length - 2].Equals("Blast Shield")) {
									boughtSuper = false;
									stats[8] += 500;
								}
							}
							// After a sale the page is rebuilt from the purchase flags the same
							// way it was first built.
							int amount = 0;

							string[] strs = new string[4];

							if (purchasedSpirit) {
								amount++;
								strs[0] = "Spirit Cannon";
							}
							if (purchasedEnergy) {
								amount++;
								strs[1] = "Energy Turret";
							}
							if (purchasedAura) {
								amount++;
								strs[2] = "Aura Turret";
							}
							if (boughtSuper) {
								amount++;
								if (name.Equals("warrior"))
									strs[3] = "Charge Beam";
								else if (name.Equals("healer"))
									strs[3] = "Heal";
								else if (name.Equals("energizer"))
									strs[3] = "Energy Boost";
								else if (name.Equals("destroyer"))
									strs[3] = "Wrath";
								else if (name.Equals("perfectionist"))
									strs[3] = "Blast Shield";
							}
							strings = new string[amount + 1];
							costs = new int[amount + 1];

							int ol = 0;
							for (int i = 0; i < 4; i++) {
								if (strs[i] != null) {
									strings[ol] = strs[i];
									if (strings[ol].Equals("Charge Beam") || strings[ol].Equals("Heal") || strings[ol].Equals("Energy Boost")
										|| strings[ol].Equals("Wrath") || strings[ol].Equals("Blast Shield"))
										costs[ol] = 500;
									else
										costs[ol] = 1000;
									ol++;
								}
							}

							strings[amount] = "Back";
							costs[amount] = 0;
						}
					}
				}
				// B in the menu returns to the main page. If the main page was already showing, it
				// also starts closing the panel, shrinking it by 5, which waveOver then carries on
				// until the panel is collapsed.
				if (pad.IsButtonDown(Buttons.B) && prevPad.IsButtonUp(Buttons.B)) {
					upgradeMenu = true;
					strings = new string[8];
					strings[0] = "New Techniques";
					strings[1] = "Secret Techniques";
					strings[2] = "Upgrade Techniques";
					strings[3] = "Upgrade Stats";
					strings[4] = "Energy";
					strings[5] = "Forget Techniques";
					strings[6] = "Forget Secret Techniques";
					strings[7] = "Back";
					if (menuName.Equals("main")) {
						rect.Height -= 5;
						if (index == PlayerIndex.Three || index == PlayerIndex.Four)
							rect = new Rectangle(rect.X, rect.Y + 5, rect.Width, rect.Height);
					}
					menuName = "main";
					indexStrings = 0;
				}
			}
			// Stored last so every edge check in this frame compared against the previous frame.
			prevPad = pad;
			// The lists after all turrets and guns are kept for the caller to read through zList
			// and getMoneys.
			zomList = zombies;
			// Survival mode keeps the money list it already has instead of taking the one from
			// this frame. The stat values are written again here because the gun loop may have
			// replaced stats with another array.
			if (!survivalMode) moneystuff = moneys;
			else {
				stats[1] = 5;
				stats[2] = 999;
				stats[3] = 999;
				stats[4] = 999;
				stats[5] = 999;
				stats[6] = 999;
				stats[7] = 999;
				stats[8] = 0;
			}


		}

		/// <summary>
		/// Gives callers the live gun list; changes made through it affect the player's weapons
		/// directly.
		/// </summary>
		public List<Gun> gList {
			get { return gun; }
			set { gun = value; }
		}

		/// <summary>
		/// Lets the caller read or clear the destroyer's flag.
		/// </summary>
		public bool techinUse {
			get { return usingTech; }
			set { usingTech = value; }
		}

		/// <summary>
		/// The caller resets this to allow the special again in a later round.
		/// </summary>
		public bool RoundTech {
			get { return usedRoundTech; }
			set { usedRoundTech = value; }
		}

		public float specTimer {
			get { return timer; }
			set { timer = value; }
		}

		public List<Turret> turretList {
			get { return turrets; }
			set { turrets = value; }
		}

		/// <summary>
		/// Zombie list left by the last Update after turrets, guns and contact removals.
		/// </summary>
		public List<Zombie> zList {
			get { return zomList; }
		}

		public List<Money> getMoneys {
			get { return moneystuff; }
		}

		public PlayerIndex padNum {
			get { return index; }
		}

		/// <summary>
		/// Spendable experience as text.
		/// </summary>
		public String getMoney {
			get { return stats[8].ToString(); }
		}

		/// <summary>
		/// Reads or overwrites spendable experience, stats[8].
		/// </summary>
		public int setMoney {
			get { return stats[8]; }
			set { stats[8] = value; }
		}

		public bool isUpgradeMenu {
			get { return upgradeMenu; }
		}

		/// <summary>
		/// Holds the value Draw2 last set, so it is only current after a Draw2 call.
		/// </summary>
		public bool isrectBool {
			get { return rectBool; }
		}

		public Rectangle Rect {
			get { return rect; }
		}

		/// <summary>
		/// True only for the waveOver call in which Back was newly pressed with the panel
		/// collapsed.
		/// </summary>
		public bool startWave() {
			return startNewWave;
		}

		/// <summary>
		/// Between-wave step, called once per frame. Back asks for the next wave; X opens or closes
		/// the shop panel, and each call moves an opening or closing panel by 5 pixels. Survival
		/// mode has no shop, so only the Back check runs.
		/// </summary>
		public void waveOver() {
			GamePadState op = GamePad.GetState(index);
			// Starting a wave needs the panel fully collapsed, so a wave cannot begin while the
			// shop is open or moving.
			if (op.IsButtonDown(Buttons.Back) && prevPad2.IsButtonUp(Buttons.Back) && rect.Height == 100) startNewWave = true;
			else startNewWave = false;

			if (startNewWave == false) {
				if (!survivalMode) {
					// X resets costs to eight zeros and returns to the main page; those zeros keep
					// Draw2 from reading past the end of costs or showing stale prices on the
					// first page drawn.
					if (op.IsButtonDown(Buttons.X) && prevPad2.IsButtonUp(Buttons.X)) {
						costs = new int[8];
						for (int i = 0; i < costs.Length; i++) {
							costs[i] = 0;
						}
						menuName = "main";
						// X only acts when the panel is at rest. Closed, it is set to 105 (and
						// moved up 5 for bottom players) so the opening step below sees a height
						// that is neither rest value; open, it is shrunk by 5 so the closing step
						// takes over.
						if (rect.Height == 100 || rect.Height == 220) {
							if (!upgradeMenu) {

								if (index == PlayerIndex.Three || index == PlayerIndex.Four)
									rect = new Rectangle(rect.X, rect.Y - 5, rect.Width, 105);
								else
									rect = new Rectangle(rect.X, rect.Y, rect.Width, 105);
							} else {
								rect.Height -= 5;
								if (index == PlayerIndex.Three || index == PlayerIndex.Four)
									rect.Y += 5;
							}
						}

					}
					// Opening grows the panel 5 per call. The call that handles X already moves it
					// from 100 through 105 to 110, so it reaches 220 after 22 further calls;
					// bottom players move up 5 each time so the panel grows toward the screen
					// center.
					if (!upgradeMenu) {
						if (rect.Height != 220 && rect.Height != 100) {
							if (index == PlayerIndex.Three || index == PlayerIndex.Four)
								rect.Y -= 5;
							rect.Height += 5;
							// At full height the shop becomes active on its main page, and Update
							// starts reading menu input.
							if (rect.Height == 220) {
								upgradeMenu = true;
								strings = new string[8];
								strings[0] = "New Techniques";
								strings[1] = "Secret Techniques";
								strings[2] = "Upgrade Techniques";
								strings[3] = "Upgrade Stats";
								strings[4] = "Energy";
								strings[5] = "Forget Techniques";
								strings[6] = "Forget Secret Techniques";
								strings[7] = "Back";
							}
						}
					} else if (upgradeMenu) {
						if (rect.Height != 220 && rect.Height != 100) {
							rect.Height -= 5;
							if (index == PlayerIndex.Three || index == PlayerIndex.Four)
								rect.Y += 5;

							if (rect.Height == 100)
								upgradeMenu = false;
						}
					}
				}
			}
			// Stored after all checks so the next call detects only new presses.
			prevPad2 = op;
		}

		public int[] getStats {
			get { return stats; }
			set { stats = value; }
		}

		/// <summary>
		/// Moves the player and legs one step toward Angle, radians clockwise from straight up.
		/// </summary>
		public void move(float Angle) {
			// Leg animation: calls 11 to 20 show texs[2], call 21 switches to texs[1] and restarts
			// the count, so the walk frame changes every 10 moving frames.
			count++;
			if (count > 20) {
				legs.Texture = texs[1];
				count = 0;
			} else if (count > 10) {
				legs.Texture = texs[2];
			}
			legs.Rotation = Angle;
			// The vector (0, -5) points up on screen; rotating it by the angle and dividing by 3
			// gives a step of about 1.67 pixels per call. An angle of pi/2 gives (5, 0) before the
			// division, straight right.
			velocity = Vector2.Transform(new Vector2(0, -5), Matrix.CreateRotationZ(legs.Rotation));
			velocity = velocity / 3;
			legs.Position += velocity;
			position += velocity;
		}

		/// <summary>
		/// Steps the selected gun by a, wrapping past either end, and shows that gun's image as the
		/// body texture.
		/// </summary>
		public void changeGun(int a) {
			// Going past the last gun returns to 0 and going below 0 jumps to the last gun, so
			// with three guns, stepping +1 from 2 gives 0 and -1 from 0 gives 2.
			if (gunNum + a > gun.Count - 1) {
				gunNum = 0;
			} else if (gunNum + a < 0) {
				gunNum = gun.Count - 1;
			} else {
				gunNum += a;
			}
			texture = gun[gunNum].getImage;
		}

        /**
         * Draws the player (texture, gun)
         */
        public override void Draw(SpriteBatch spriteBatch) {
            // Turrets are drawn first so the player and guns appear over them.
            for (int j = 0; j < turrets.Count; j++) {
                turrets[j].Draw(spriteBatch);
            }
            // All guns are drawn, not only the selected one, so shots from other guns stay
            // visible.
            for (int j = 0; j < gun.Count; j++) {
                gun[j].Draw(spriteBatch);
            }
            legs.Draw(spriteBatch);
            // Draws the selected gun's extra sprite when its E flag is set.
            if (gun[gunNum].E) gun[gunNum].e.Draw(spriteBatch);
            // While invincible the body is drawn several times with alternating tints, and the
            // last draw is the one seen: gray up to 0.4 seconds, white to 0.8, gray to 1.2, white
            // to 1.6, then gray until the clock passes 2 and resets.
            if (invic == 0)     
                base.Draw(spriteBatch);
            else {
                base.Draw(spriteBatch, new Color(100, 100, 100));
                if(invic > 0.4) base.Draw(spriteBatch, new Color(255, 255, 255));
                if(invic > 0.8) base.Draw(spriteBatch, new Color(100, 100, 100));
                if (invic > 1.2) base.Draw(spriteBatch, new Color(255, 255, 255));
                if (invic > 1.6) base.Draw(spriteBatch, new Color(100, 100, 100));
            }
            // The current shield frame chosen in Update is stretched over specialPerf on top of
            // the player.
            if (usingPerfTech)
                spriteBatch.Draw(blastShieldtex, specialPerf, new Color(255, 255, 255, 0));

        }
        /**
         * Draws numbers
         */
        public void Draw2(SpriteBatch spriteBatch) {

                // Each player's HUD lives in its own screen corner, so each index has its own
                // block with the same layout: left players draw at x 50, right at 665, top
                // players' menus start at y 120 and bottom players' at 520.
                int a;
            if (index == PlayerIndex.One) {
                // Records whether the panel has any height.
                if (rect.Height != 0) rectBool = true;
                else rectBool = false;
                // Icon of the selected gun, looked up by gunNum in the list kept parallel to gun.
                spriteBatch.Draw(texList[gunNum], new Rectangle(x1, 72, 20, 50), Color.White);
                // The menu text is drawn only while the shop is open and fully expanded at 220,
                // not while the panel is moving.
                if (upgradeMenu && rect.Height == 220) {
                    if (strings[0] != null) {
                        for (a = 0; a < strings.Length; a++) {
                            if (indexStrings == a) {
                                // The main page is checked before costs is read, which keeps costs
                                // from being read on the main page, where it may be null or
                                // shorter than strings. Entries with a price show it after two
                                // spaces; the selected entry is yellow.
                                if (menuName.Equals("main") || costs[a] == 0)
                                    spriteBatch.DrawString(font, strings[a], new Vector2(50, (a + 1) * 15 + 120), Color.Yellow);
                                else
                                    spriteBatch.DrawString(font, strings[a] + "  " + costs[a], new Vector2(50, (a + 1) * 15 + 120), Color.Yellow);
                            } else {
                                if (menuName.Equals("main") || costs[a] == 0)
                                    spriteBatch.DrawString(font, strings[a], new Vector2(50, (a + 1) * 15 + 120), Color.White);
                                else
                                    spriteBatch.DrawString(font, strings[a] + "  " + costs[a], new Vector2(50, (a + 1) * 15 + 120), Color.White);
                            }
                        }
                    } else {
                        // When the first entry is null the list starts from entry 1 at row a * 15,
                        // so entry 1 lands on the row the first entry would have used and no blank
                        // row is left.
                        for (a = 1; a < strings.Length; a++) {
                            if (indexStrings == a) {
                                if (menuName.Equals("main") || costs[a] == 0)
                                    spriteBatch.DrawString(font, strings[a], new Vector2(50, a * 15 + 120), Color.Yellow);
                                else
                                    spriteBatch.DrawString(font, strings[a] + "  " + costs[a], new Vector2(50, a * 15 + 120), Color.Yellow);
                            } else {
                                if (menuName.Equals("main") || costs[a] == 0)
                                    spriteBatch.DrawString(font, strings[a], new Vector2(50, a * 15 + 120), Color.White);
                                else
                                    spriteBatch.DrawString(font, strings[a] + "  " + costs[a], new Vector2(50, a * 15 + 120), Color.White);
                            }
                        }
                    }
                }
                // Spendable experience, stats[8], is shown just under the health bar.
                spriteBatch.DrawString(font, "Exp: " + stats[8], new Vector2(50, 61), Color.White);
                // Each bar is drawn in three layers: a gray full-width background, a colored fill,
                // then the frame from the top 9 rows of the health bar texture.
                spriteBatch.Draw(healthbar, new Rectangle(50, 50, healthbar.Width, 9), new Rectangle(0, 19, healthbar.Width, 7), Color.Gray);
                // Fill width is current * width / max in integer math, multiplied first so small
                // ratios are not lost: width 150 with 3 of 10 health gives 450 / 10 = 45 pixels.
                spriteBatch.Draw(healthbar, new Rectangle(50, 50, healthbar.Width * stats[0] / stats[1], 7), new Rectangle(0, 19, healthbar.Width, 615), Color.Red);
                spriteBatch.Draw(healthbar, new Vector2(50, 50), new Rectangle(0, 0, healthbar.Width, 9), Color.White);
                // The text of each bar sits at x 203, to the right of the bar; the widened panel
                // and shifted icon make room for longer numbers.
                if (bigMenu) spriteBatch.DrawString(font, stats[0] + "/" + stats[1] + "HP", new Vector2(203, 45), Color.White);
                // Bars run top to bottom as health (red), EE (yellow), AE (blue) and SE (purple),
                // each fill taken from the matching current and max pair in stats.
                spriteBatch.Draw(healthbar, new Rectangle(50, 85, healthbar.Width, 9), new Rectangle(0, 19, healthbar.Width, 7), Color.Gray);
                spriteBatch.Draw(healthbar, new Rectangle(50, 85, healthbar.Width * stats[2] / stats[3], 7), new Rectangle(0, 19, healthbar.Width, 615), Color.Yellow);
                spriteBatch.Draw(healthbar, new Vector2(50, 85), new Rectangle(0, 0, healthbar.Width, 9), Color.White);
                if (bigMenu) spriteBatch.DrawString(font, stats[2] + "/" + stats[3] + "EE", new Vector2(203, 80), Color.White);
                spriteBatch.Draw(healthbar, new Rectangle(50, 105, healthbar.Width, 9), new Rectangle(0, 19, healthbar.Width, 7), Color.Gray);
                spriteBatch.Draw(healthbar, new Rectangle(50, 105, healthbar.Width * stats[4] / stats[5], 7), new Rectangle(0, 19, healthbar.Width, 615), Color.Blue);
                spriteBatch.Draw(healthbar, new Vector2(50, 105), new Rectangle(0, 0, healthbar.Width, 9), Color.White);
                if (bigMenu) spriteBatch.DrawString(font, stats[4] + "/" + stats[5] + "AE", new Vector2(203, 100), Color.White);
                spriteBatch.Draw(healthbar, new Rectangle(50, 125, healthbar.Width, 9), new Rectangle(0, 19, healthbar.Width, 7), Color.Gray);
                spriteBatch.Draw(healthbar, new Rectangle(50, 125, healthbar.Width * stats[6] / stats[7], 7), new Rectangle(0, 19, healthbar.Width, 615), Color.Purple);
                spriteBatch.Draw(healthbar, new Vector2(50, 125), new Rectangle(0, 0, healthbar.Width, 9), Color.White);
                if (bigMenu) spriteBatch.DrawString(font, stats[6] + "/" + stats[7] + "SE", new Vector2(203, 120), Color.White);
            }
            // Player Two's block is the same as Player One's with the panel at x 665, the icon at
            // x2 and the numbers at x 818.
            if (index == PlayerIndex.Two) {
                if (rect.Height != 0) rectBool = true;
                else rectBool = false;
                spriteBatch.Draw(texList[gunNum], new Rectangle(x2, 72, 20, 50), Color.White);
                if (upgradeMenu && rect.Height == 220) {
                    if (strings[0] != null) {
                        for (a = 0; a < strings.Length; a++) {
                            if (indexStrings == a) {
                                if (menuName.Equals("main") || costs[a] == 0)
                                    spriteBatch.DrawString(font, strings[a], new Vector2(665, (a + 1) * 15 + 120), Color.Yellow);
                                else
                                    spriteBatch.DrawString(font, strings[a] + "  " + costs[a], new Vector2(665, (a + 1) * 15 + 120), Color.Yellow);
                            } else {
                                if (menuName.Equals("main") || costs[a] == 0)
                                    spriteBatch.DrawString(font, strings[a], new Vector2(665, (a + 1) * 15 + 120), Color.White);
                                else
                                    spriteBatch.DrawString(font, strings[a] + "  " + costs[a], new Vector2(665, (a + 1) * 15 + 120), Color.White);
                            }
                        }
                    } else {
                        for (a = 1; a < strings.Length; a++) {
                            if (indexStrings == a) {
                                if (menuName.Equals("main") || costs[a] == 0)
                                    spriteBatch.DrawString(font, strings[a], new Vector2(665, a * 15 + 120), Color.Yellow);
                                else
                                    spriteBatch.DrawString(font, strings[a] + "  " + costs[a], new Vector2(665, a * 15 + 120), Color.Yellow);
                            } else {
                                if (menuName.Equals("main") || costs[a] == 0)
                                    spriteBatch.DrawString(font, strings[a], new Vector2(665, a * 15 + 120), Color.White);
                                else
                                    spriteBatch.DrawString(font, strings[a] + "  " + costs[a], new Vector2(665, a * 15 + 120), Color.White);
                            }
                        }
                    }
                }
                spriteBatch.DrawString(font, "Exp: " + stats[8], new Vector2(665, 61), Color.White);
                spriteBatch.Draw(healthbar, new Rectangle(665, 50, healthbar.Width, 9), new Rectangle(0, 19, healthbar.Width, 7), Color.Gray);
                spriteBatch.Draw(healthbar, new Rectangle(665, 50, healthbar.Width * stats[0] / stats[1], 7), new Rectangle(0, 19, healthbar.Width, 615), Color.Red);
                spriteBatch.Draw(healthbar, new Vector2(665, 50), new Rectangle(0, 0, healthbar.Width, 9), Color.White);
                if (bigMenu) spriteBatch.DrawString(font, stats[0] + "/" + stats[1] + "HP", new Vector2(818, 45), Color.White);
                spriteBatch.Draw(healthbar, new Rectangle(665, 85, healthbar.Width, 9), new Rectangle(0, 19, healthbar.Width, 7), Color.Gray);
                spriteBatch.Draw(healthbar, new Rectangle(665, 85, healthbar.Width * stats[2] / stats[3], 7), new Rectangle(0, 19, healthbar.Width, 615), Color.Yellow);
                spriteBatch.Draw(healthbar, new Vector2(665, 85), new Rectangle(0, 0, healthbar.Width, 9), Color.White);
                if (bigMenu) spriteBatch.DrawString(font, stats[2] + "/" + stats[3] + "EE", new Vector2(818, 80), Color.White);
                spriteBatch.Draw(healthbar, new Rectangle(665, 105, healthbar.Width, 9), new Rectangle(0, 19, healthbar.Width, 7), Color.Gray);
                spriteBatch.Draw(healthbar, new Rectangle(665, 105, healthbar.Width * stats[4] / stats[5], 7), new Rectangle(0, 19, healthbar.Width, 615), Color.Blue);
                spriteBatch.Draw(healthbar, new Vector2(665, 105), new Rectangle(0, 0, healthbar.Width, 9), Color.White);
                if (bigMenu) spriteBatch.DrawString(font, stats[4] + "/" + stats[5] + "AE", new Vector2(818, 100), Color.White);
                spriteBatch.Draw(healthbar, new Rectangle(665, 125, healthbar.Width, 9), new Rectangle(0, 19, healthbar.Width, 7), Color.Gray);
                spriteBatch.Draw(healthbar, new Rectangle(665, 125, healthbar.Width * stats[6] / stats[7], 7), new Rectangle(0, 19, healthbar.Width, 615), Color.Purple);
                spriteBatch.Draw(healthbar, new Vector2(665, 125), new Rectangle(0, 0, healthbar.Width, 9), Color.White);
                if (bigMenu) spriteBatch.DrawString(font, stats[6] + "/" + stats[7] + "SE", new Vector2(818, 120), Color.White);
            }
            // Player Three's block matches Player One's moved to the bottom left: bars from y 660,
            // menu rows from 520 and icon at y 682.
            if (index == PlayerIndex.Three) {
                if (rect.Height != 0) rectBool = true;
                else rectBool = false;
                spriteBatch.Draw(texList[gunNum], new Rectangle(x1, 682, 20, 50), Color.White);
                if (upgradeMenu && rect.Height == 220) {
                    if (strings[0] != null) {
                        for (a = 0; a < strings.Length; a++) {
                            if (indexStrings == a) {
                                if (menuName.Equals("main") || costs[a] == 0)
                                    spriteBatch.DrawString(font, strings[a], new Vector2(50, (a + 1) * 15 + 520), Color.Yellow);
                                else
                                    spriteBatch.DrawString(font, strings[a] + "  " + costs[a], new Vector2(50, (a + 1) * 15 + 520), Color.Yellow);
                            } else {
                                if (menuName.Equals("main") || costs[a] == 0)
                                    spriteBatch.DrawString(font, strings[a], new Vector2(50, (a + 1) * 15 + 520), Color.White);
                                else
                                    spriteBatch.DrawString(font, strings[a] + "  " + costs[a], new Vector2(50, (a + 1) * 15 + 520), Color.White);
                            }
                        }
                    } else {
                        for (a = 1; a < strings.Length; a++) {
                            if (indexStrings == a) {
                                if (menuName.Equals("main") || costs[a] == 0)
                                    spriteBatch.DrawString(font, strings[a], new Vector2(50, a * 15 + 520), Color.Yellow);
                                else
                                    spriteBatch.DrawString(font, strings[a] + "  " + costs[a], new Vector2(50, a * 15 + 520), Color.Yellow);
                            } else {
                                if (menuName.Equals("main") || costs[a] == 0)
                                    spriteBatch.DrawString(font, strings[a], new Vector2(50, a * 15 + 520), Color.White);
                                else
                                    spriteBatch.DrawString(font, strings[a] + "  " + costs[a], new Vector2(50, a * 15 + 520), Color.White);
                            }
                        }
                    }
                }
                spriteBatch.DrawString(font, "Exp: " + stats[8], new Vector2(50, 670), Color.White);
                spriteBatch.Draw(healthbar, new Rectangle(50, 660, healthbar.Width, 9), new Rectangle(0, 19, healthbar.Width, 7), Color.Gray);
                spriteBatch.Draw(healthbar, new Rectangle(50, 660, healthbar.Width * stats[0] / stats[1], 7), new Rectangle(0, 19, healthbar.Width, 615), Color.Red);
                spriteBatch.Draw(healthbar, new Vector2(50, 660), new Rectangle(0, 0, healthbar.Width, 9), Color.White);
                if (bigMenu) spriteBatch.DrawString(font, stats[0] + "/" + stats[1] + "HP", new Vector2(203, 655), Color.White);
                spriteBatch.Draw(healthbar, new Rectangle(50, 695, healthbar.Width, 9), new Rectangle(0, 19, healthbar.Width, 7), Color.Gray);
                spriteBatch.Draw(healthbar, new Rectangle(50, 695, healthbar.Width * stats[2] / stats[3], 7), new Rectangle(0, 19, healthbar.Width, 615), Color.Yellow);
                spriteBatch.Draw(healthbar, new Vector2(50, 695), new Rectangle(0, 0, healthbar.Width, 9), Color.White);
                if (bigMenu) spriteBatch.DrawString(font, stats[2] + "/" + stats[3] + "EE", new Vector2(203, 690), Color.White);
                spriteBatch.Draw(healthbar, new Rectangle(50, 715, healthbar.Width, 9), new Rectangle(0, 19, healthbar.Width, 7), Color.Gray);
                spriteBatch.Draw(healthbar, new Rectangle(50, 715, healthbar.Width * stats[4] / stats[5], 7), new Rectangle(0, 19, healthbar.Width, 615), Color.Blue);
                spriteBatch.Draw(healthbar, new Vector2(50, 715), new Rectangle(0, 0, healthbar.Width, 9), Color.White);
                if (bigMenu) spriteBatch.DrawString(font, stats[4] + "/" + stats[5] + "AE", new Vector2(203, 710), Color.White);
                spriteBatch.Draw(healthbar, new Rectangle(50, 735, healthbar.Width, 9), new Rectangle(0, 19, healthbar.Width, 7), Color.Gray);
                spriteBatch.Draw(healthbar, new Rectangle(50, 735, healthbar.Width * stats[6] / stats[7], 7), new Rectangle(0, 19, healthbar.Width, 615), Color.Purple);
                spriteBatch.Draw(healthbar, new Vector2(50, 735), new Rectangle(0, 0, healthbar.Width, 9), Color.White);
                if (bigMenu) spriteBatch.DrawString(font, stats[6] + "/" + stats[7] + "SE", new Vector2(203, 730), Color.White);
            }
            // Player Four's block combines the right-hand x positions of Player Two with the
            // bottom y positions of Player Three.
            if (index == PlayerIndex.Four) {
                if (rect.Height != 0) rectBool = true;
                else rectBool = false;
                spriteBatch.Draw(texList[gunNum], new Rectangle(x2, 682, 20, 50), Color.White);
                if (upgradeMenu && rect.Height == 220) {
                    if (strings[0] != null) {
                        for (a = 0; a < strings.Length; a++) {
                            if (indexStrings == a) {
                                if (menuName.Equals("main") || costs[a] == 0)
                                    spriteBatch.DrawString(font, strings[a], new Vector2(665, (a + 1) * 15 + 520), Color.Yellow);
                                else
                                    spriteBatch.DrawString(font, strings[a] + "  " + costs[a], new Vector2(665, (a + 1) * 15 + 520), Color.Yellow);
                            } else {
                                if (menuName.Equals("main") || costs[a] == 0)
                                    spriteBatch.DrawString(font, strings[a], new Vector2(665, (a + 1) * 15 + 520), Color.White);
                                else
                                    spriteBatch.DrawString(font, strings[a] + "  " + costs[a], new Vector2(665, (a + 1) * 15 + 520), Color.White);
                            }
                        }
                    } else {
                        for (a = 1; a < strings.Length; a++) {
                            if (indexStrings == a) {
                                if (menuName.Equals("main") || costs[a] == 0)
                                    spriteBatch.DrawString(font, strings[a], new Vector2(665, a * 15 + 520), Color.Yellow);
                                else
                                    spriteBatch.DrawString(font, strings[a] + "  " + costs[a], new Vector2(665, a * 15 + 520), Color.Yellow);
                            } else {
                                if (menuName.Equals("main") || costs[a] == 0)
                                    spriteBatch.DrawString(font, strings[a], new Vector2(665, a * 15 + 520), Color.White);
                                else
                                    spriteBatch.DrawString(font, strings[a] + "  " + costs[a], new Vector2(665, a * 15 + 520), Color.White);
                            }
                        }
                    }
                }
                spriteBatch.DrawString(font, "Exp: " + stats[8], new Vector2(665, 670), Color.White);
                spriteBatch.Draw(healthbar, new Rectangle(665, 660, healthbar.Width, 9), new Rectangle(0, 19, healthbar.Width, 7), Color.Gray);
                spriteBatch.Draw(healthbar, new Rectangle(665, 660, healthbar.Width * stats[0] / stats[1], 7), new Rectangle(0, 19, healthbar.Width, 615), Color.Red);
                spriteBatch.Draw(healthbar, new Vector2(665, 660), new Rectangle(0, 0, healthbar.Width, 9), Color.White);
                if (bigMenu) spriteBatch.DrawString(font, stats[0] + "/" + stats[1] + "HP", new Vector2(818, 655), Color.White);
                spriteBatch.Draw(healthbar, new Rectangle(665, 695, healthbar.Width, 9), new Rectangle(0, 19, healthbar.Width, 7), Color.Gray);
                spriteBatch.Draw(healthbar, new Rectangle(665, 695, healthbar.Width * stats[2] / stats[3], 7), new Rectangle(0, 19, healthbar.Width, 615), Color.Yellow);
                spriteBatch.Draw(healthbar, new Vector2(665, 695), new Rectangle(0, 0, healthbar.Width, 9), Color.White);
                if (bigMenu) spriteBatch.DrawString(font, stats[2] + "/" + stats[3] + "EE", new Vector2(818, 690), Color.White);
                spriteBatch.Draw(healthbar, new Rectangle(665, 715, healthbar.Width, 9), new Rectangle(0, 19, healthbar.Width, 7), Color.Gray);
                spriteBatch.Draw(healthbar, new Rectangle(665, 715, healthbar.Width * stats[4] / stats[5], 7), new Rectangle(0, 19, healthbar.Width, 615), Color.Blue);
                spriteBatch.Draw(healthbar, new Vector2(665, 715), new Rectangle(0, 0, healthbar.Width, 9), Color.White);
                if (bigMenu) spriteBatch.DrawString(font, stats[4] + "/" + stats[5] + "AE", new Vector2(818, 710), Color.White);
                spriteBatch.Draw(healthbar, new Rectangle(665, 735, healthbar.Width, 9), new Rectangle(0, 19, healthbar.Width, 7), Color.Gray);
                spriteBatch.Draw(healthbar, new Rectangle(665, 735, healthbar.Width * stats[6] / stats[7], 7), new Rectangle(0, 19, healthbar.Width, 615), Color.Purple);
                spriteBatch.Draw(healthbar, new Vector2(665, 735), new Rectangle(0, 0, healthbar.Width, 9), Color.White);
                if (bigMenu) spriteBatch.DrawString(font, stats[6] + "/" + stats[7] + "SE", new Vector2(818, 730), Color.White);
            }
        }
    }
}
