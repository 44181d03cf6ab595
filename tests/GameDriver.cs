using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using EasyStorage;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Zombie_Hunters.Tests
{
    /// <summary>SDL's virtual-controller buttons and axes, as NOTES.md lists them.</summary>
    public enum Pad { A = 0, B = 1, X = 2, Y = 3, Back = 4, Start = 6, LB = 9, RB = 10, Up = 11, Down = 12, Left = 13, Right = 14 }

    public enum Stick { LX = 0, LY = 1, RX = 2, RY = 3, LT = 4, RT = 5 }

    /// <summary>
    /// Runs the real Game1 frame by frame under Xvfb: one Update and one Draw a frame through
    /// MonoGame's own DoUpdate/DoDraw, each after pumping SDL's events, with a fixed 1/60 s step.
    /// Virtual game controllers are attached through the SDL copy that MonoGame loaded.
    /// </summary>
    public sealed class GameDriver : IDisposable
    {
        static readonly string SdlPath = Path.Combine(AppContext.BaseDirectory, "runtimes/linux-x64/native/libSDL2-2.0.so.0");
        static readonly BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        delegate int AttachVirtual(int type, int naxes, int nbuttons, int nhats);
        delegate IntPtr Open(int index);
        delegate int SetButton(IntPtr joystick, int button, byte value);
        delegate int SetAxis(IntPtr joystick, int axis, short value);

        static AttachVirtual attach;
        static Open open;
        static SetButton setButton;
        static SetAxis setAxis;

        readonly IntPtr[] pads;
        readonly object platform;
        readonly MethodInfo pump, doUpdate, doDraw;
        readonly GameTime time = new GameTime();

        int saves;
        Exception saveError;

        public Game1 Game { get; private set; }

        public string SaveRoot { get; private set; }

        /// <summary>Starts the game with the given number of pads attached (pad 1 is PlayerIndex.One).</summary>
        public GameDriver(int padCount, bool skipIntro = true)
        {
            SaveRoot = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(SaveRoot);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", SaveRoot);
            Guide.IsTrialMode = true;

            Game = new Game1();
            if (attach == null)
            {
                IntPtr sdl = NativeLibrary.Load(SdlPath);
                attach = Marshal.GetDelegateForFunctionPointer<AttachVirtual>(NativeLibrary.GetExport(sdl, "SDL_JoystickAttachVirtual"));
                open = Marshal.GetDelegateForFunctionPointer<Open>(NativeLibrary.GetExport(sdl, "SDL_JoystickOpen"));
                setButton = Marshal.GetDelegateForFunctionPointer<SetButton>(NativeLibrary.GetExport(sdl, "SDL_JoystickSetVirtualButton"));
                setAxis = Marshal.GetDelegateForFunctionPointer<SetAxis>(NativeLibrary.GetExport(sdl, "SDL_JoystickSetVirtualAxis"));
            }
            pads = new IntPtr[padCount];
            for (int i = 0; i < padCount; i++)
                pads[i] = open(attach(1, 6, 15, 0));

            platform = typeof(Game).GetField("Platform", Any).GetValue(Game);
            pump = platform.GetType().GetMethod("SdlRunLoop", Any);
            doUpdate = typeof(Game).GetMethod("DoUpdate", Any);
            doDraw = typeof(Game).GetMethod("DoDraw", Any);

            Game.RunOneFrame();
            Get<IAsyncSaveDevice>("saveDevice").SaveCompleted += (sender, args) =>
            {
                saveError = args.Error;
                Interlocked.Increment(ref saves);
            };
            if (skipIntro)
                Set("time2", 5.01f);
            Frames(2);
        }

        /// <summary>
        /// Updates per Draw (default 1). Software rendering makes Draw the slow part; with more,
        /// Draw runs after that many updates and is given their summed time, as MonoGame's fixed
        /// step does when it runs slowly.
        /// </summary>
        public int UpdatesPerDraw { get; set; } = 1;

        int undrawn;

        /// <summary>Runs n frames of 1/60 s each.</summary>
        public void Frames(int n)
        {
            TimeSpan step = TimeSpan.FromTicks(TimeSpan.TicksPerSecond / 60);
            for (int i = 0; i < n; i++)
            {
                pump.Invoke(platform, null);
                time.ElapsedGameTime = step;
                time.TotalGameTime += step;
                doUpdate.Invoke(Game, new object[] { time });
                if (++undrawn < UpdatesPerDraw)
                    continue;
                time.ElapsedGameTime = TimeSpan.FromTicks(step.Ticks * undrawn);
                undrawn = 0;
                doDraw.Invoke(Game, new object[] { time });
            }
        }

        /// <summary>Draws the current frame into a texture of the screen's size and returns its pixels.</summary>
        public Color[] Frame()
        {
            GraphicsDevice device = Game.GraphicsDevice;
            using (RenderTarget2D target = new RenderTarget2D(device, device.PresentationParameters.BackBufferWidth, device.PresentationParameters.BackBufferHeight))
            {
                device.SetRenderTarget(target);
                typeof(Game1).GetMethod("Draw", Any).Invoke(Game, new object[] { time });
                device.SetRenderTarget(null);
                Color[] pixels = new Color[target.Width * target.Height];
                target.GetData(pixels);
                return pixels;
            }
        }

        /// <summary>Runs frames until the condition holds; fails after the given number of seconds of game time.</summary>
        public void Until(Func<bool> condition, double seconds, string what)
        {
            for (int i = 0; i < seconds * 60; i++)
            {
                if (condition())
                    return;
                Frames(1);
            }
            Assert.True(condition(), "timed out waiting for " + what);
        }

        public void Button(int pad, Pad button, bool down)
        {
            setButton(pads[pad - 1], (int)button, (byte)(down ? 1 : 0));
        }

        /// <summary>Pushes a stick or trigger (-32768..32767; SDL's Y axes point down).</summary>
        public void Axis(int pad, Stick axis, short value)
        {
            setAxis(pads[pad - 1], (int)axis, value);
        }

        /// <summary>Pushes a stick of the pad towards a screen direction, or lets it go for none (SDL's Y points down, as the screen's does).</summary>
        public void Push(int pad, Stick x, Stick y, Vector2 dir)
        {
            if (dir != Vector2.Zero)
                dir.Normalize();
            Axis(pad, x, (short)(dir.X * 30000));
            Axis(pad, y, (short)(dir.Y * 30000));
        }

        /// <summary>Presses and releases a button, a few frames each.</summary>
        public void Press(int pad, Pad button)
        {
            Button(pad, button, true);
            Frames(3);
            Button(pad, button, false);
            Frames(3);
        }

        /// <summary>From the title: the first pad opens Play; each pad joins, steps Right rights[k] times to its class
        /// (0 healer, 1 warrior, 2 perfectionist, 3 destroyer, 4 energizer) and confirms; Start, then A past the story.</summary>
        public void StartStory(int[] pads, params int[] rights)
        {
            Press(pads[0], Pad.A);
            for (int k = 0; k < pads.Length; k++)
            {
                Press(pads[k], Pad.A);
                for (int r = 0; r < (k < rights.Length ? rights[k] : 0); r++)
                    Press(pads[k], Pad.Right);
                Press(pads[k], Pad.A);
            }
            Press(pads[0], Pad.Start);
            Assert.True(Get<bool>("story"));
            Press(pads[0], Pad.A);
            Assert.False(Get<bool>("story"));
        }

        public bool Exited
        {
            get { return (bool)typeof(Game).GetField("_shouldExit", Any).GetValue(Game); }
        }

        public T Get<T>(string field)
        {
            return (T)Find(field).GetValue(Game);
        }

        public void Set(string field, object value)
        {
            Find(field).SetValue(Game, value);
        }

        static FieldInfo Find(string field)
        {
            FieldInfo info = typeof(Game1).GetField(field, Any);
            Assert.True(info != null, "no field " + field);
            return info;
        }

        public static T Get<T>(object target, string field)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo info = type.GetField(field, Any | BindingFlags.DeclaredOnly);
                if (info != null)
                    return (T)info.GetValue(target);
            }
            throw new ArgumentException("no field " + field);
        }

        public string SavePath(string container, string file)
        {
            return Path.Combine(SaveRoot, "SaveDevice", container, file);
        }

        /// <summary>
        /// Waits up to 10 s for the game's asynchronous save to complete, then returns the table's lines.
        /// It waits in real time, with the game stopped: the save runs on a pool thread that may start late,
        /// and reads the players that the game clears 7 s later. The file is not read before: a read open
        /// while the save creates it makes the save fail.
        /// </summary>
        public string[] Saved(string container, string file)
        {
            Assert.True(SpinWait.SpinUntil(() => Volatile.Read(ref saves) > 0, 10000), "timed out waiting for the save of " + file);
            Assert.Null(saveError);
            return File.ReadAllLines(SavePath(container, file));
        }

        public void Dispose()
        {
            // MediaPlayer is static: a song left playing would carry over into the next game.
            Microsoft.Xna.Framework.Media.MediaPlayer.Stop();
            // The program runs one game with one OpenAL context; keep that context for the next game
            // in this process, since MonoGame's static sound pools outlive a context that is shut down.
            FieldInfo sound = typeof(SoundEffect).GetField("_systemState", Any);
            object state = sound.GetValue(null);
            sound.SetValue(null, Enum.ToObject(sound.FieldType, 0));
            Game.Dispose();
            sound.SetValue(null, state);
            // A song's streaming thread can restart its source while the song is disposed, and the
            // source goes back to the pool still playing; a song given it in the next game would not
            // open. Every source is stopped before that game.
            Assembly mono = typeof(SoundEffect).Assembly;
            Type controller = mono.GetType("Microsoft.Xna.Framework.Audio.OpenALSoundController");
            object instance = controller.GetField("_instance", Any).GetValue(null);
            Delegate stop = (Delegate)mono.GetType("MonoGame.OpenAL.AL").GetField("SourceStop", Any).GetValue(null);
            foreach (int source in (int[])controller.GetField("allSourcesArray", Any).GetValue(instance))
                stop.DynamicInvoke(source);
            Guide.IsTrialMode = true;
        }
    }
}
