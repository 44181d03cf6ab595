/*
 * Base weapon tied to one gamepad: it fires on the right trigger, owns the bullets it has fired,
 * resolves their hits on zombies and banks money for kills. shoot records the GameTime that
 * doStuff later passes to each bullet. doStuff places the weapon sprite and moves the bullets.
 * list applies damage and removes dead zombies, leaving the results for getZombies, getMoneys and
 * updateMoney. Entry i of rotationList pairs with bullet i, so every add or removal must touch
 * both lists.
 */
#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System.Collections.Generic;
#endregion

namespace Zombie_Hunters
{
    class Gun : Sprite
    {
        protected PlayerIndex index;
        /// <summary>
        /// Serves both as the gun's own Sprite texture and as the texture of every bullet it fires.
        /// </summary>
        protected Texture2D tex;
        protected Texture2D texPerson;
        protected GamePadState prevPad;
        /// <summary>
        /// The weapon sprite that doStuff rotates and places; the public property e reads and
        /// replaces it.
        /// </summary>
        protected Sprite sprite;

        protected GameTime gameTime;
        protected int[] ammo;
        protected List<Bullet> bulletList = new List<Bullet>();
        protected List<float> rotationList = new List<float>();
        protected List<Zombie> zoms;

        protected Texture2D[] allTexs;
        protected List<Money> moneystuff;

        protected int shootTimer = 0;

        /// <summary>
        /// Set on each shot and cleared a few calls later through eTimer; callers read it as E.
        /// </summary>
        protected bool eShoot = false;
        protected int eTimer = 0;

        protected int level = 1;
        protected int moneyGained = 0;

        protected AudioEngine audioEngine;
        protected WaveBank waveBank;
        protected SoundBank soundBank;

        public Gun(PlayerIndex i, Texture2D t, Texture2D a, Sprite e, int[] am, Texture2D[] allTex, AudioEngine ad, WaveBank w, SoundBank s)
            : base(t, new Vector2(100, 50))
        {
            audioEngine = ad;
            waveBank = w;
            soundBank = s;
            index = i;
            tex = t;
            texPerson = a;
            prevPad = GamePad.GetState(index);
           
            sprite = e;
            ammo = am;

            allTexs = allTex;
        }

        public Texture2D getImage
        {
            get { return texPerson; }
        }

        public List<Zombie> getZombies
        {
            get { return zoms; }
        }

        public List<Money> getMoneys
        {
            get { return moneystuff; }
        }

        public bool E
        {
            get { return eShoot; }
        }

        public Sprite e
        {
            get { return sprite; }
            set { sprite = value; }
        }

        public int lvl
        {
            get { return level; }
            set { level = value; }
        }

        public List<Bullet> blist
        {
            get { return bulletList; }
            set { bulletList = value; }
        }

        public List<float> rlist
        {
            get { return rotationList; }
            set { rotationList = value; }
        }

        public virtual void shoot(float r, Vector2 c, GameTime g)
        {
            gameTime = g;
            
            // shootTimer climbs to 36 and stops there, and a held trigger fires once it exceeds
            // 35, so there is at most one shot every 36 calls; a press after a pause fires at
            // once.
            if (shootTimer < 36)
                shootTimer++;

            GamePadState pad = GamePad.GetState(index);

            if (pad.IsButtonDown(Buttons.RightTrigger))
            {
                if (shootTimer > 35)
                {
                    // Trace: the firing call takes eTimer to 1, and the block below takes it to 2;
                    // it reaches 6 on the fourth call after, which clears eShoot.
                    eTimer++;
                    eShoot = true;

                    // Speed 8, damage 1, spawned 10 pixels up and left of c; the bullet starts
                    // moving once doStuff calls SetRotation.
                    bulletList.Add(new Bullet(tex,
                        Vector2.Subtract(c, new Vector2(10, 10)),
                        r, 8, 1));

                    soundBank.PlayCue("shoot");

                    rotationList.Add(r);


                    shootTimer = 0;
                    eShoot = true;
                }
            }

            if(eTimer != 0)
            {
                eTimer++;
                if(eTimer > 5)
                {
                    eShoot = false;
                    eTimer = 0;
                }
            }

            prevPad = pad;
        }

        public virtual void doStuff(float r, Vector2 c, Vector2 o)
        {
            e.Rotation = r;
            e.Center = c;
            e.Origin = o;

            // Velocity is rebuilt from the stored angle each frame, and gameTime is whatever the
            // last shoot call recorded.
            for (int i = 0; i < bulletList.Count; i++)
            {
                Bullet temp = bulletList[i];
                temp.SetRotation(rotationList[i]);
                temp.Update(gameTime);
            }
        }

        public virtual void list(List<Zombie> zombies, List<Money> moneys)
        {
            for (int i = 0; i < bulletList.Count; i++)
            {
                // Snapshot of the count, compared below to tell whether this bullet was removed.
                int count = bulletList.Count;
                for (int j = 0; j < zombies.Count; j++)
                {
                    // Hit radius is 20 pixels between centers; the damage comes from the bullet.
                    if (zombies[j] != null && Vector2.Distance(bulletList[i].Center, zombies[j].Center) < 20)
                    {
                        zombies[j].CurrentHealth -= bulletList[i].Damage;

                        // The bullet leaves both parallel lists at once, so index i now points at
                        // the next bullet.
                        bulletList.RemoveAt(i);
                        rotationList.RemoveAt(i);

                        soundBank.PlayCue("hit");
                    }

                    if (zombies[j].CurrentHealth < 1)
                    {
                        Random g = new Random();

                        // Next(0, 4) returns 0 to 3, so a kill drops money one time in four; each
                        // kill banks 15.
                        if(g.Next(0,4) == 2)
                        moneys.Add(new Money(zombies[j].Position, allTexs));

                        zombies.Remove(zombies[j]);   
                        j--;

                        moneyGained += 15;
                    }

                    // Once bullet i is removed this stops the inner loop, and i is stepped back
                    // so the bullet that slid into slot i is checked against every zombie.
                    if (bulletList.Count < count)
                    {
                        i--;
                        break;
                    }
                }
            }

            zoms = zombies;
            moneystuff = moneys;
        }

        /// <summary>
        /// Returns the money banked since the last call and clears it, so each kill is counted
        /// once.
        /// </summary>
        public int updateMoney()
        {
            int temp = moneyGained;
            moneyGained = 0;
            return temp;
        }

        public int[] updateAmmo
        {
            get { return ammo; }
        }
        
        public override void Draw(SpriteBatch spriteBatch)
        {
            // Updates the audio engine once per draw, which cue playback relies on; only the
            // bullets are drawn, not the weapon itself.
            audioEngine.Update();

            for (int i = 0; i < bulletList.Count; i++)
            {
                Bullet temp = bulletList[i];
                temp.Draw(spriteBatch);
            }
        }
    }
}
