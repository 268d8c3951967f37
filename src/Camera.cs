using Microsoft.Xna.Framework;

namespace Monster_Run
{
    /// <summary>
    /// The camera that the game draws its models through. Game1 builds the view from the same
    /// position and target itself; the projection fits the viewport.
    /// </summary>
    public class Camera : GameComponent
    {
        public Matrix Projection { get; private set; }

        public Camera(Game game, Vector3 position, Vector3 target, float nearPlane)
            : base(game)
        {
            Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.PiOver4,
                game.GraphicsDevice.Viewport.AspectRatio, nearPlane, 1000f);
        }
    }
}
