/*
 * Builds a playable level from a Tiled map and then drives it each frame. The constructor sets the
 * camera's world bounds and creates the collections, then LoadContent fills them: it loads the
 * background, creates game objects by reflection from each map object's type name, and turns the
 * "Collision" and "Death" tile layers into pixel rectangles. After that, Update and DrawObjects
 * pass each call on to every enemy and then every collectible. DrawBackground and DrawMap only
 * draw; callers choose the order of the draw calls.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Project_Zaldazo.GameObjects;
using System.Reflection;
using Microsoft.Xna.Framework.Audio;

using TiledLib;


namespace Project_Zaldazo.LevelManagement
{
    public class Level
    {
        private LevelManager levelManager;

        private Map LevelMap;


        private Texture2D LevelBackgroundTexture;
      
        private List<Rectangle> deathTiles;

        #region Properties

        internal int TileHeight { get { return LevelMap.TileHeight; } }
        internal int TileWidth { get { return LevelMap.TileWidth; } }

        private List<Enemy> enemies;

        internal List<Enemy> Enemies
        {
            get { return enemies; }
        }

        private List<Collectible> collectibles;

        internal List<Collectible> Collectibles
        {
            get { return collectibles; }
        }

        internal List<Rectangle> DeathTiles
        {
            get { return deathTiles; }
        }
        
        private Dictionary<Vector2, Rectangle> collidableTiles;

        internal Dictionary<Vector2, Rectangle> CollidableTiles
        {
            get { return collidableTiles; }
        }

#endregion
        
        public Level(Game game ,LevelManager levelManager, Map levelMap)
        {
            this.levelManager = levelManager;
            LevelMap = levelMap;

            // Camera.WorldRectangle is set without an instance, so each Level that is built
            // replaces the bounds. With a 100x20 map of 32x32 tiles, the bounds are 3200x640
            // pixels.
            Camera.WorldRectangle = new
                Rectangle(0, 0,
                    LevelMap.Width * LevelMap.TileWidth,
                    LevelMap.Height * LevelMap.TileHeight);

            enemies = new List<Enemy>();
            collectibles = new List<Collectible>();

            collidableTiles = new Dictionary<Vector2, Rectangle>();
            deathTiles = new List<Rectangle>();

            // This must stay last, because LoadContent adds to the lists and dictionary created
            // above and would hit null if it ran before them.
            LoadContent(game, levelMap);
        }

     
        private void LoadContent(Game game, Map levelMap)
        {
            LevelBackgroundTexture = game.Content.Load<Texture2D>(@"Backgrounds\LevelBackGround");

            foreach (Layer l in LevelMap.Layers)
            {
                if (l is MapObjectLayer)
                {
                    foreach (MapObject objekat in ((MapObjectLayer)l).Objects)
                    {
                        // Type.GetType needs a namespace-qualified name, and only finds a type in
                        // the calling assembly or mscorlib unless the name is assembly-qualified.
                        // Names it cannot resolve return null, and the object is skipped with no
                        // error.
                        Type objectType = Type.GetType(objekat.Type);
                        if (objectType != null)
                        {
                            // Only types with a public (Game, LevelManager, MapObject) constructor
                            // are created. Other types are skipped.
                            ConstructorInfo constructor = objectType.GetConstructor(new Type[] { typeof(Game), typeof(LevelManager), typeof(MapObject) });
                            if (constructor != null)
                            {
                                // The created object must derive from GameObject, or this cast
                                // throws.
                                GameObject gameObjekat = (GameObject)constructor.Invoke(new object[] { game, levelManager, objekat });
                                // Matching uses the short type name. A GameObject of any other
                                // type is constructed, but no list here keeps it.
                                if (objectType.Name == "Collectible")
                                {
                                    collectibles.Add((Collectible)gameObjekat);
                                }
                                else if (objectType.Name == "Enemy")
                                {
                                    enemies.Add((Enemy)gameObjekat);
                                }


                            }

                        }
                    }
                }
                // A layer named "Collision" or "Death" only gives rectangles if it is a tile
                // layer. Every tile layer is still drawn as part of the map.
                if (l is TileLayer)
                {
                    if (l.Name == "Collision")
                    {
                        TileLayer tempLayer = l as TileLayer;

                        for (int y = 0; y < tempLayer.Height; y++)
                        {
                            for (int x = 0; x < tempLayer.Width; x++)
                            {
                                Tile tile = tempLayer.Tiles[x, y];
                                if (tile != null)
                                {
                                    // The key is the grid cell and the value is its pixel
                                    // rectangle. For example, cell (3,2) with a 32x32 source
                                    // becomes Rectangle(96,64,32,32). A second layer named
                                    // "Collision" would add the same keys again, and
                                    // Dictionary.Add would throw.
                                    collidableTiles.Add(new Vector2(x, y), new Rectangle(x * tile.Source.Width, y * tile.Source.Height, tile.Source.Width, tile.Source.Height));
                                }
                            }
                        }

                    }
                    else if (l.Name == "Death")
                    {
                        TileLayer tempLayer = l as TileLayer;

                        for (int y = 0; y < tempLayer.Height; y++)
                        {
                            for (int x = 0; x < tempLayer.Width; x++)
                            {
                                Tile tile = tempLayer.Tiles[x, y];
                                if (tile != null)
                                {
                                    // Death tiles are kept as a list, not keyed by cell, so
                                    // anything checking them has to scan the whole list.
                                    deathTiles.Add(new Rectangle(x * tile.Source.Width, y * tile.Source.Height, tile.Source.Width, tile.Source.Height));
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// These foreach loops throw if an enemy's or collectible's Update adds to or removes from
        /// the list it is in.
        /// </summary>
        public void Update(GameTime gameTime)
        {



            foreach (Enemy enemy in enemies)
            {
                enemy.Update(gameTime);
            }

            foreach (Collectible collectible in collectibles)
            {
                collectible.Update(gameTime);
            }
        }

        public void DrawBackground(SpriteBatch spriteBatch)
        {
            // The background is drawn at the origin at its own texture size, with no scaling.
            spriteBatch.Draw(LevelBackgroundTexture, new Vector2(0, 0), Color.White);
        }

        public void DrawMap(SpriteBatch spriteBatchReference)
        {
            LevelMap.Draw(spriteBatchReference);
        }

        /// <summary>
        /// Collectibles are drawn after enemies, so with SpriteBatch's default deferred sorting
        /// they appear on top where the two overlap.
        /// </summary>
        public void DrawObjects(SpriteBatch spriteBatchReference)
        {
            foreach (Enemy enemy in enemies)
            {
                enemy.Draw(spriteBatchReference);
            }

            foreach (Collectible collectible in collectibles)
            {
                collectible.Draw(spriteBatchReference);
            }
        }

        internal Vector2 GetTileCoordinates(Vector2 worldPosition)
        {
            // The (int) casts come before the division, so (70.9, 40) with 32x32 tiles gives (2,
            // 1), which matches the CollidableTiles keys. Integer division truncates toward zero,
            // so X = -10 also maps to column 0.
            return new Vector2((int)worldPosition.X / LevelMap.TileWidth, (int)worldPosition.Y / LevelMap.TileHeight);
        }


    }
}
