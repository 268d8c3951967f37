using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input.Touch;
using Monster_Run;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MonsterRun.Tests
{
    /// <summary>
    /// Runs Game1 as Activity1 creates it, one frame at a time, with taps on its touch screen and
    /// what it writes to the console kept. Its game is neither disposed, as that shuts MonoGame's
    /// sound down for every later game of the process, nor let go, as finalizing it crashes.
    /// </summary>
    sealed class Phone
    {
        static readonly List<Phone> phones = new List<Phone>();
        public readonly Game1 Game;
        public readonly StringWriter Console = new StringWriter();

        static Phone()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Directory.CreateTempSubdirectory().FullName);
        }

        public Phone(string input = "")
            : this(new StringReader(input)) { }

        public Phone(TextReader input)
        {
            System.Console.SetOut(Console);
            System.Console.SetIn(input);
            var activity = new Activity1();
            AndroidGame.Activity = activity;
            Game = new Game1();
            activity.SetContentView(Game);
            // One update a frame, however slow the machine: a stop lands where the test taps.
            Game.IsFixedTimeStep = false;
            Game.RunOneFrame();
            phones.Add(this);
        }

        public void Frames(int count)
        {
            for (int i = 0; i < count; i++)
                Game.RunOneFrame();
        }

        /// <summary>Runs frames until the condition holds, at most 1200 (20 seconds of play at 60 frames a second).</summary>
        public void FramesUntil(Func<bool> condition)
        {
            for (int i = 0; i < 1200 && !condition(); i++)
                Game.RunOneFrame();
            Assert.True(condition());
        }

        /// <summary>A tap at a point given in percent of the 720x1280 screen.</summary>
        public void Tap(float x, float y)
        {
            var position = new Vector2(720 * x / 100, 1280 * y / 100);
            TouchScreen.Touch(TouchLocationState.Pressed, position);
            Game.RunOneFrame();
            TouchScreen.Touch(TouchLocationState.Released, position);
            Game.RunOneFrame();
        }

        /// <summary>Taps the menu's start button.</summary>
        public void StartRun()
        {
            Tap(50, 66);
            Assert.Equal(2, Get<int>("openpg"));
        }

        /// <summary>Taps once the sliding bridge is where it should be; the tap's first frame moves it on by one step.</summary>
        public void StopBridge(int bridge, Func<float, bool> at)
        {
            FramesUntil(() => at(Get<float>("xbridge" + bridge)));
            Tap(50, 50);
        }

        /// <summary>Stops bridge 2 in range, then bridge 3 out of range, and waits for the game-over screen.</summary>
        public void OneGoodStopThenGameOver()
        {
            StopBridge(2, x => x <= 4);
            StopBridge(3, x => x >= 20);
            FramesUntil(() => Get<int>("show_gameover") == 1);
        }

        public T Get<T>(string field)
        {
            return (T)Field(field).GetValue(Game);
        }

        public void Set(string field, object value)
        {
            Field(field).SetValue(Game, value);
        }

        static FieldInfo Field(string name)
        {
            return typeof(Game1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
        }
    }
}
