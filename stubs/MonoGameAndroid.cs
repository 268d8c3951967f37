// Stand-in for MonoGame's Android surface, which the desktop MonoGame lacks: AndroidGameActivity,
// the static activity that Game1 reads as Activity and as Game.Activity, and the phone's touch screen.
using System.Reflection;
using Android.OS;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;

namespace Microsoft.Xna.Framework
{
    public static class AndroidGame
    {
        /// <summary>The running activity, set when it is created.</summary>
        public static AndroidGameActivity Activity;

        extension(Game)
        {
            public static AndroidGameActivity Activity
            {
                get { return AndroidGame.Activity; }
            }
        }
    }

    public class AndroidGameActivity : Android.Content.Context
    {
        /// <summary>What Android calls to create the activity.</summary>
        public void PerformCreate(Bundle savedInstanceState)
        {
            OnCreate(savedInstanceState);
        }

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
            AndroidGame.Activity = this;
        }

        /// <summary>Shows the game on the phone's screen: here a portrait 720x1280 window whose mouse is the touch screen.</summary>
        public void SetContentView(Game game)
        {
            var graphics = (GraphicsDeviceManager)game.Services.GetService(typeof(IGraphicsDeviceManager));
            graphics.IsFullScreen = false;
            graphics.PreferredBackBufferWidth = 720;
            graphics.PreferredBackBufferHeight = 1280;
            game.Components.Add(new TouchScreen(game));
        }
    }

    /// <summary>
    /// The touch screen: the desktop MonoGame never turns the mouse into touches, so a left-button
    /// press and release in the window go to MonoGame's own touch panel, which makes the gestures.
    /// </summary>
    public class TouchScreen : GameComponent
    {
        static readonly MethodInfo addEvent = typeof(TouchPanel).GetMethod("AddEvent", BindingFlags.NonPublic | BindingFlags.Static,
            new[] { typeof(int), typeof(TouchLocationState), typeof(Vector2) });

        ButtonState left;

        public TouchScreen(Game game) : base(game) { }

        public override void Update(GameTime gameTime)
        {
            var mouse = Mouse.GetState();
            if (mouse.LeftButton != left)
            {
                left = mouse.LeftButton;
                Touch(left == ButtonState.Pressed ? TouchLocationState.Pressed : TouchLocationState.Released, mouse.Position.ToVector2());
            }
        }

        public static void Touch(TouchLocationState state, Vector2 position)
        {
            addEvent.Invoke(null, new object[] { 1, state, position });
        }
    }
}
