using System;
using System.IO;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Project_Zaldazo;
using Project_Zaldazo.ScreenManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Project_Zaldazo.Tests
{
    /// <summary>
    /// One game for every test, started as Program starts it, in the folder that holds its
    /// content; Data/ is emptied before each test class.
    /// </summary>
    public class GameFixture : IDisposable
    {
        public GameClass Game { get; private set; }

        public GameFixture()
        {
            if (Directory.Exists("Data"))
                Directory.Delete("Data", true);
            Game = new GameClass();
            Game.RunOneFrame();
        }

        public void Dispose()
        {
            Game.Dispose();
        }
    }

    [CollectionDefinition("Game")]
    public class GameCollection : ICollectionFixture<GameFixture>
    {
    }

    /// <summary>
    /// Drives the game's screens frame by frame with keys that the test presses.
    /// </summary>
    public static class Drive
    {
        public static readonly GameTime Frame = new GameTime(TimeSpan.FromSeconds(10), TimeSpan.FromSeconds(1 / 60.0));

        /// <summary>One frame's input with the key just gone down.</summary>
        public static InputState Press(Keys key)
        {
            InputState input = new InputState();
            input.CurrentKeyboardState = new KeyboardState(key);
            return input;
        }

        /// <summary>Runs the screen manager for that many frames.</summary>
        public static void Frames(GameClass game, int count)
        {
            for (int i = 0; i < count; i++)
                game.ScreenManager.Update(Frame);
        }

        public static T Field<T>(object owner, string name)
        {
            Type type = owner.GetType();
            FieldInfo field = null;
            while (field == null)
            {
                field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                type = type.BaseType;
            }
            return (T)field.GetValue(owner);
        }
    }
}
