/*
 * Holds the game's shared state and sets up the window, storage, services and content before play
 * begins. Fields track which screen is showing (title, controls, player select, story, scores,
 * pause), the four player slots and their chosen types, the live players, zombies and pickups,
 * wave progress, and the five-entry score tables for the normal and survival modes. The
 * constructor fixes the back buffer at 1000 by 800. Initialize registers a save device and gamer
 * services, and its call to the base method leads into LoadContent. LoadContent fills the fonts,
 * audio banks, one large texture array read by position, per-slot selection defaults, music and an
 * animation frame array, then plays a sound cue.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using EasyStorage;

namespace Zombie_Hunters
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        List<Player> tempPlay = new List<Player>();
        private Boolean story = false;

        private bool highscores = false;
        /// <summary>
        /// Top five scores for the normal mode; survival keeps its own five in scoresSurvival.
        /// </summary>
        private int[] scores = new int[5];

        private int[] scoresSurvival = new int[5];

        private float time = 0f;
        //GRAPHICS VARIABLES

        float time2 = 0;

        private bool end = false;

        GraphicsDeviceManager graphics;

        SpriteBatch spriteBatch;

        Texture2D pauseTex;
        //AUDIO

        AudioEngine audioEngine;

        WaveBank waveBank;

        SoundBank soundBank;

        Song music;

        Texture2D velvaniaTex;

        Texture2D[] ricolatexs;
        //BOOLEANS

        GamePadState previouspad1 = GamePad.GetState(PlayerIndex.One);
        /// <summary>
        /// Each pad's state is captured when the game object is built, so the first later read has
        /// an earlier state to compare with.
        /// </summary>
        GamePadState previouspad2 = GamePad.GetState(PlayerIndex.Two);
        GamePadState previouspad3 = GamePad.GetState(PlayerIndex.Three);
        GamePadState previouspad4 = GamePad.GetState(PlayerIndex.Four);

        bool titleScreen = true;
        bool controls = false;
        bool controls2 = false;

        bool showScore = false;
        bool playerScreen = false;
        bool survivalMode = false;
        /// <summary>
        /// Names the title menu entry currently highlighted; it starts on "Play".
        /// </summary>
        string titleSelection = "Play";

        /// <summary>
        /// These three arrays are indexed by player slot 0 to 3 and are reset together in
        /// LoadContent.
        /// </summary>
        bool[] playersReady = new bool[4];
        bool[] chosePlayer = new bool[4];
        string[] playerType = new string[4];
        Texture2D[] playerTypeTex = new Texture2D[4];
        List<Player> players = new List<Player>();
        List<int> deadNum = new List<int>();
        List<Player> prevPlayers = new List<Player>();

        Texture2D[] tex = new Texture2D[5];

        List<Zombie> zombies = new List<Zombie>();
        int newZombie = 0;
        /// <summary>
        /// Wave bookkeeping: waveNum starts at 1 and LoadContent sets it back to 1.
        /// </summary>
        int numSpawned = 2;
        bool waveGoing = true;
        int waveNum = 1;
        int startPerRound = 10;
        bool trial = false;

        List<Money> pickUps = new List<Money>();

        private int spawnNum = 50;

        SpriteFont font2;

        Texture2D titleTex;

        Texture2D[] allTextures;

        /// <summary>
        /// Visible screen size, used as the preferred back buffer size in the constructor.
        /// </summary>
        const int mapWidth = 1000;
        const int mapHeight = 800;

        /// <summary>
        /// Full map size, larger than the 1000 by 800 screen, so only part of the map fits on
        /// screen at once.
        /// </summary>
        const int mapFullWidth = 1500;
        const int mapFullHeight = 1500;

        //BOOL FOR TRAINING TECH
        Boolean techisUsed = false;

        Boolean survivalHighscores = false;

        // FONTS
        SpriteFont font;

        bool gamePaused = false;
        Random rndGen = new Random();

        /// <summary>
        /// Static, so every Game1 instance shares one map offset; LoadContent sets it to (250,
        /// 350).
        /// </summary>
        static Vector2 mapPosition;

        /// <summary>
        /// Kept as the interface so saves go through the asynchronous save API, while the concrete
        /// device is also registered as a component.
        /// </summary>
        IAsyncSaveDevice saveDevice;

        public Game1()
        {
            // The GraphicsDeviceManager must be created in the constructor so the preferred sizes
            // set below take effect when the device is built.
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";

            graphics.PreferredBackBufferHeight = mapHeight;
            graphics.PreferredBackBufferWidth = mapWidth;

            // Sets each of the five normal-mode scores to zero.
            for (int i = 0; i < scores.Length; i++)
            {
                scores[i] = 0;
            }
        }

        /// <summary>
        /// Allows the game to perform any initialization it needs to before starting to run.
        /// This is where it can query for any required services and load any non-graphic
        /// </summary>
        protected override void Initialize()
        {

             // Must run before the device prompt so the storage messages use a supported language.
             EasyStorageSettings.SetSupportedLanguages(Language.English);

            SharedSaveDevice device = new SharedSaveDevice();

            // Adding the device as a component lets the game loop update it, which drives the
            // prompt and its events.
            Components.Add(device);

            saveDevice = device;

            // Both handlers are empty, so a cancelled selector or a removed device triggers no
            // action in this code.
            device.DeviceSelectorCanceled +=
                  new EventHandler<SaveDeviceEventArgs>(
                  delegate(object sender, SaveDeviceEventArgs e)
                  {
                      // Do nothing
                  });

            device.DeviceDisconnected +=
                  new EventHandler<SaveDeviceEventArgs>(
                  delegate(object sender, SaveDeviceEventArgs e)
                  {
                      // Do nothing
                  });
             // Asks the player to pick a storage device; the answer arrives later through the
             // component, not as a return value.
             device.PromptForDevice();
            // Gamer services back the system guide that storage prompts rely on on Xbox and
            // Windows.
            Components.Add(new GamerServicesComponent(this));
            saveDevice.SaveCompleted += new SaveCompletedEventHandler(saveDevice_SaveCompleted);

            // The base call initializes the added components and then calls LoadContent, so every
            // field above is set before content loads.
            base.Initialize();
        }
        /// <summary>
        /// Shows a message upon completion of a save.
        /// </summary>

        void saveDevice_SaveCompleted(object sender, FileActionCompletedEventArgs args)
        {
            // Written only to the debug output, so a finished save shows nothing to the player.
            System.Diagnostics.Debug.WriteLine("SaveCompleted!");
        }
        /// <summary>
        /// LoadContent will be called once per game and is the place to load
        /// all of your content.
        /// </summary>
        protected override void LoadContent()
        {
            // Puts the wave counter back at the first wave whenever content is loaded.
            waveNum = 1;

            // Create a new SpriteBatch, which can be used to draw textures.
            spriteBatch = new SpriteBatch(GraphicsDevice);

            font = Content.Load<SpriteFont>("font");
            font2 = Content.Load<SpriteFont>("font2");

            pauseTex = Content.Load<Texture2D>("pause");

            // Sound stuff
            audioEngine = new AudioEngine(@"Content\AudioEngine.xgs");
            // Both banks are tied to the audio engine made just above, so the engine must exist
            // first.
            waveBank = new WaveBank(audioEngine, @"Content\Wave Bank.xwb");
            soundBank = new SoundBank(audioEngine, @"Content\Sound Bank.xsb");

            // Textures are read by their position in this array, so inserting or reordering
            // entries shifts every later index. For example, counting from "shot" at 0,
            // "playerheal" lands at 51, which the player slot setup below uses.
            allTextures = new Texture2D[] { Content.Load<Texture2D>("shot"),
                Content.Load<Texture2D>("legs"),
                Content.Load<Texture2D>("legs2"),
                Content.Load<Texture2D>("blank"),
                Content.Load<Texture2D>("SwordPerson"),
                Content.Load<Texture2D>("SwordPerson2"),
                Content.Load<Texture2D>("e2"),
                Content.Load<Texture2D>("shot2"),
                Content.Load<Texture2D>("e1"),
                Content.Load<Texture2D>("shot3"),
                Content.Load<Texture2D>("SwordPerson3"),
                Content.Load<Texture2D>("Fire"),
                Content.Load<Texture2D>("SwordPerson4"),
                Content.Load<Texture2D>("e4"),
                Content.Load<Texture2D>("Zombie"),
                Content.Load<Texture2D>("shot4"),
                Content.Load<Texture2D>("shop"),
                Content.Load<Texture2D>("hpBar"),
                Content.Load<Texture2D>("energyturret"),
                Content.Load<Texture2D>("auraturret"),
                Content.Load<Texture2D>("spiritturret"),
                Content.Load<Texture2D>("SwordPerson5"),
                Content.Load<Texture2D>("e5"),
                Content.Load<Texture2D>("shot5"),
                Content.Load<Texture2D>("shot6"),
                Content.Load<Texture2D>("e6"),
                Content.Load<Texture2D>("shot7"),
                Content.Load<Texture2D>("background"),
                Content.Load<Texture2D>("fence"),
                Content.Load<Texture2D>("money"),
                Content.Load<Texture2D>("hpitem"),
                Content.Load<Texture2D>("ae"),
                Content.Load<Texture2D>("ee"),
                Content.Load<Texture2D>("se"),
                Content.Load<Texture2D>("join"),
                Content.Load<Texture2D>("ready"),
                Content.Load<Texture2D>("startscreen"),
                Content.Load<Texture2D>("wavenum"),
                Content.Load<Texture2D>("gameover"),
                Content.Load<Texture2D>("ZombieChicken"),
                Content.Load<Texture2D>("FatZombie"),
                Content.Load<Texture2D>("turtlelegs"),
                Content.Load<Texture2D>("turtle2legs"),
                Content.Load<Texture2D>("weapon1"),
                Content.Load<Texture2D>("weapon2"),
                Content.Load<Texture2D>("weapon3"),
                Content.Load<Texture2D>("weapon4"),
                Content.Load<Texture2D>("weapon5"),
                Content.Load<Texture2D>("weapon6"),
                Content.Load<Texture2D>("weapon7"),
                Content.Load<Texture2D>("weapon8"),
                Content.Load<Texture2D>("playerheal"),
                Content.Load<Texture2D>("playerwarrior"),    
                Content.Load<Texture2D>("playerperfectionist"),
                Content.Load<Texture2D>("playerdestroyer"),
                Content.Load<Texture2D>("playerenergizer"),
                Content.Load<Texture2D>("black"),
                Content.Load<Texture2D>("story"),
                Content.Load<Texture2D>("end"),
                Content.Load<Texture2D>("trial"),
                Content.Load<Texture2D>("waveover"),
                Content.Load<Texture2D>("ZombieBoss1"),
                Content.Load<Texture2D>("ZombieChicken2"),
                Content.Load<Texture2D>("fireball"),
                Content.Load<Texture2D>("FatZombie2")
            };

            // Each of the four slots starts as an unready, unchosen healer.
            for (int i = 0; i < 4; i++)
            {
                playerType[i] = "healer";
                chosePlayer[i] = false;
                playersReady[i] = false;
            }

            // Slot 0 reuses allTextures[51] ("playerheal"), while slots 1 to 3 load their own
            // healer textures to match the "healer" default set just above.
            playerTypeTex[0] = allTextures[51];
            playerTypeTex[1] = Content.Load<Texture2D>("p2playerheal");
            playerTypeTex[2] = Content.Load<Texture2D>("p4playerheal");
            playerTypeTex[3] = Content.Load<Texture2D>("p3playerheal");

            // Starting offset for drawing the 1500 by 1500 map within the 1000 by 800 screen.
            mapPosition = new Vector2(250, 350);

            titleTex = Content.Load<Texture2D>("title1");

            music = Content.Load<Song>("Zombie Theme");
            // MediaPlayer volume and repeat are global settings, so they also cover this song once
            // it plays.
            MediaPlayer.Volume = 0.25f;
            MediaPlayer.IsRepeating = true;

            // Frames are loaded in the order they are listed, so a frame's index in this array is
            // its place in the list, not the number in its asset name.
            ricolatexs = new Texture2D[] {  (Content.Load<Texture2D>(@"Ricola//1")),
                    (Content.Load<Texture2D>(@"Ricola//2")),(Content.Load<Texture2D>(@"Ricola//3")),
               (Content.Load<Texture2D>(@"Ricola//4")),(Content.Load<Texture2D>(@"Ricola//5")),
               (Content.Load<Texture2D>(@"Ricola//6")),(Content.Load<Texture2D>(@"Ricola//7")),
               (Content.Load<Texture2D>(@"Ricola//8")),(Content.Load<Texture2D>(@"Ricola//9")),(Content.Load<Texture2D>(@"Ricola//10")),(Content.Load<Texture2D>(@"Ricola//11")),
                (Content.Load<Texture2D>(@"Ricola//12")),(Content.Load<Texture2D>(@"Ricola//13")),(Content.Load<Texture2D>(@"Ricola//14")),(Content.Load<Texture2D>(@"Ricola//15")),
                 (Content.Load<Texture2D>(@"Ricola//16")),(Content.Load<Texture2D>(@"Ricola//17")),(Content.Load<Texture2D>(@"Ricola//18")),(Content.Load<Texture2D>(@"Ricola//19")),(Content.Load<Texture2D>(@"Ricola//20")),(Content.Load<Texture2D>(@"Ricola//21")),
                 (Content.Load<Texture2D>(@"Ricola//22")),(Content.Load<Texture2D>(@"Ricola//23")),(Content.Load<Texture2D>(@"Ricola//24")),(Content.Load<Texture2D>(@"Ricola//25")),(Content.Load<Texture2D>(@"Ricola//26")),(Content.Load<Texture2D>(@"Ricola//28")),
               (Content.Load<Texture2D>(@"Ricola//29")),(Content.Load<Texture2D>(@"Ricola//30")),(Content.Load<Texture2D>(@"Ricola//31")),(Content.Load<Texture2D>(@"Ricola//32")),(Content.Load<Texture2D>(@"Ricola//33")),
             (Content.Load<Texture2D>(@"Ricola//34")), (Content.Load<Texture2D>(@"Ricola//35")), (Content.Load<Texture2D>(@"Ricola//36")), (Content.Load<Texture2D>(@"Ricola//37")), (Content.Load<Texture2D>(@"Ricola//38")),
                (Content.Load<Texture2D>(@"Ricola//39")),  (Content.Load<Texture2D>(@"Ricola//40")),  (Content.Load<Texture2D>(@"Ricola//41")),  (Content.Load<Texture2D>(@"Ricola//42")),
                (Content.Load<Texture2D>(@"Ricola//43"))  ,   (Content.Load<Texture2D>(@"Ricola//44")),   (Content.Load<Texture2D>(@"Ricola//45")) };

            velvaniaTex = Content.Load<Texture2D>(@"Ricola\1");

            // The cue plays from the sound bank created earlier in this method, so those audio
            // objects must be set up before this line.
            soundBank.PlayCue("ricolasound");
        }


        /// <summary>
        /// UnloadContent will be called once per game and is the place to unload
        /// all content.
        /// </summary>
        protected override void UnloadContent()
        {
        }
    }
}
