/*
 * Drives a walking enemy built from a map object and its XML data file. While the enemy is alive,
 * each Update rebuilds its horizontal velocity from the walk speed and facing, adds the fall
 * speed, and lets the base class move it. If that move left the position unchanged, the enemy
 * turns around for the next frame. Once Dead is set from outside, no velocity is added any more,
 * and the enemy disables itself when its current animation finishes, which lets LevelManager drop
 * it from the level.
 */
namespace Project_Zaldazo.GameObjects
{
    using System.Collections.Generic;

    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Content;
    using Microsoft.Xna.Framework.Graphics;

    using TiledLib;

    using Project_Zaldazo.GameObjects.GameObjectsData;
    using Project_Zaldazo.Serialization;
    using Project_Zaldazo.LevelManagement;

    /// <summary>
    /// An in game object that moves using a set characteristic in code.
    /// </summary>
    public class Enemy : GameObject
    {
        //Fields
        private Vector2 _fallSpeed = new Vector2(0, 20);
        /// <summary>
        /// These defaults, like the fall speed above, are replaced by the XML values in
        /// LoadConfiguration.
        /// </summary>
        private float _walkSpeed = 50;
        private bool _facingLeft = true;
        public bool Dead = false;

        Effect _effectOnPlayer;

        //Properties
        public Effect EffectOnPlayer { get { return _effectOnPlayer; } set { _effectOnPlayer = value; } }
        public bool FinishedAnimation { get { return Animations[CurrentAnimation].FinishedPlaying; } }

            
        //Constructor
        public Enemy(Game game, LevelManager levelManager, MapObject mapObject)
        {
            GameReference = game;
            LevelManager = levelManager;

            // This 48 by 48 frame size is overwritten by the XML frame size once LoadConfiguration
            // runs.
            FrameWidth = 48;
            FrameHeight = 48;

            WorldLocation = new Vector2(mapObject.Bounds.X, mapObject.Bounds.Y);

            string xmlPath = (string)mapObject.Properties["xmlPath"];
            LoadConfiguration(xmlPath);

            Enabled = true;
            DrawDepth = 0.875f; //RIGHT BEHIND THE PLAYER

            PlayAnimation("run");
        }

        //Methods
        private void LoadConfiguration(string path)
        {
            EnemyData data = (EnemyData)XmlSerializer.ReadFromXml(path);
            FrameHeight = data.FrameHeight;
            FrameWidth = data.FrameWidth;
            CollisionRectangle = data.CollisionRectangle;
            _effectOnPlayer = new Effect(data.EffectOnPlayer);
            _fallSpeed = data.FallSpeed;
            _walkSpeed = data.WalkSpeed;
            _facingLeft = data.facingLeft;
            Animations = new Dictionary<string, Animation>();
            CodeBasedBlocks = data.CodeBasedBlocks;
            foreach (AnimationData ad in data.AnimationsData)
            {
                Texture2D texture = GameReference.Content.Load<Texture2D>(ad.TexturePath);
                Animation animation = new Animation(texture, ad.FrameWidth, ad.AnimationName);
                animation.LoopAnimation = ad.LoopAnimation;
                animation.FrameLength = ad.FrameLength;

                Animations.Add(animation.Name, animation);
            }

        }

        public override void Update(GameTime gameTime)
        {
            var previousPosition = WorldLocation;
            if (!Dead)
            {
                // Only the horizontal speed is reset each frame, while the vertical speed carries
                // over, so _fallSpeed is added on top of the previous vertical velocity every
                // update.
                Velocity = new Vector2(0, Velocity.Y);

                Vector2 velocityAddition = new Vector2(1, 0);
                // When _facingLeft is true the walk direction is +X and the sprite is flipped;
                // when it is false the direction is -X and the sprite is not flipped.
                Flipped = true;

                if (!_facingLeft)
                {
                    velocityAddition = new Vector2(-1, 0);
                    Flipped = false;
                }
                // With a walk speed of 50, the horizontal velocity for this frame is 50 or -50.
                velocityAddition *= _walkSpeed;
                Velocity += velocityAddition;
                Velocity += _fallSpeed;
            }
            base.Update(gameTime);
            if (!Dead)
            {
                // If the base update did not change the position at all, the enemy could not move,
                // so its direction is reversed for the next frame.
                if (previousPosition == WorldLocation)
                {
                    _facingLeft = !_facingLeft;
                }
            }
            else if (Animations[CurrentAnimation].FinishedPlaying == true)
            {
                // This is reached only once Dead is set; disabling the enemy after its die
                // animation lets LevelManager remove it.
                this.Enabled = false;
            }

        }
    }
}
