/*
 * Builds a pickup from a Tiled map object. Its position comes from the object's bounds, and its
 * frame size, collision box, player effect and animations come from the XML file named by the
 * object's xmlPath property. Once constructed it is enabled and playing its idle animation, and
 * LevelManager reads EffectOnPlayer when the player touches it.
 */
namespace Project_Zaldazo.GameObjects
{
    using System.Collections.Generic;

    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;

    using TiledLib;

    using Project_Zaldazo.GameObjects.GameObjectsData;
    using Project_Zaldazo.Serialization;
    using Project_Zaldazo.LevelManagement;

    /// <summary>
    /// An in game object that is attainable from an object layer.
    /// </summary>
    public class Collectible : GameObject
    {
        //fields
        private Effect _effectOnPlayer;

        //Properties
        public Effect EffectOnPlayer { get { return _effectOnPlayer; } set { _effectOnPlayer = value; } }

        //Constructor
        public Collectible(Game game, LevelManager levelManager, MapObject mapObject)
        {
            GameReference = game;
            LevelManager = levelManager;

            WorldLocation = new Vector2(mapObject.Bounds.X, mapObject.Bounds.Y);

            // The map object needs an xmlPath property holding the path to the collectible's XML
            // data as a string.
            string xmlPath = (string)mapObject.Properties["xmlPath"];
            LoadConfiguration(xmlPath);

            Enabled = true;
            DrawDepth = 0.875f; //RIGHT BEHIND THE PLAYER

            // The XML data is expected to define an animation with this name.
            PlayAnimation("idle");
        }

        //Methods
        private void LoadConfiguration(string path)
        {
            CollectibleData data = (CollectibleData)XmlSerializer.ReadFromXml(path);
            FrameHeight = data.FrameHeight;
            FrameWidth = data.FrameWidth;
            CollisionRectangle = data.CollisionRectangle;
            Animations = new Dictionary<string, Animation>();
            _effectOnPlayer = data.EffectOnPlayer;
            // Animations are keyed by name, so two entries with the same name make Dictionary.Add
            // throw ArgumentException.
            foreach (AnimationData ad in data.AnimationsData)
            {
                Texture2D texture = GameReference.Content.Load<Texture2D>(ad.TexturePath);
                Animation animation = new Animation(texture, ad.FrameWidth, ad.AnimationName);
                animation.LoopAnimation = ad.LoopAnimation;
                animation.FrameLength = ad.FrameLength;

                Animations.Add(animation.Name, animation);
            }
        }
    }
}
