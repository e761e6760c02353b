// Stand-in for the TiledLib library (not served by any registry): the runtime map model that
// the game's LevelManager, Level, Enemy and Collectible use. Written from those callers.
namespace TiledLib
{
    using System.Collections.Generic;

    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;

    /// <summary>
    /// An orthogonal Tiled map: its size in tiles, its tile size in pixels, its properties and layers.
    /// </summary>
    public class Map
    {
        /// <summary>Width of the map in tiles.</summary>
        public int Width { get; internal set; }

        /// <summary>Height of the map in tiles.</summary>
        public int Height { get; internal set; }

        /// <summary>Width of a tile in pixels.</summary>
        public int TileWidth { get; internal set; }

        /// <summary>Height of a tile in pixels.</summary>
        public int TileHeight { get; internal set; }

        /// <summary>The map's own properties.</summary>
        public PropertyCollection Properties { get; } = new PropertyCollection();

        /// <summary>The layers in the order the map file lists them.</summary>
        public List<Layer> Layers { get; } = new List<Layer>();

        /// <summary>
        /// Draws every tile layer's tiles at their places in the world, in pixels.
        /// </summary>
        public void Draw(SpriteBatch spriteBatch)
        {
            foreach (Layer layer in Layers)
            {
                TileLayer tileLayer = layer as TileLayer;
                if (tileLayer == null)
                    continue;
                for (int y = 0; y < tileLayer.Height; y++)
                {
                    for (int x = 0; x < tileLayer.Width; x++)
                    {
                        Tile tile = tileLayer.Tiles[x, y];
                        if (tile != null)
                        {
                            spriteBatch.Draw(tile.Texture, new Vector2(x * TileWidth, y * TileHeight), tile.Source, Color.White);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// A named layer of a map.
    /// </summary>
    public class Layer
    {
        /// <summary>The layer's name in the map file.</summary>
        public string Name { get; internal set; }
    }

    /// <summary>
    /// A grid of tiles; an empty cell holds null.
    /// </summary>
    public class TileLayer : Layer
    {
        /// <summary>Width of the layer in tiles.</summary>
        public int Width { get; internal set; }

        /// <summary>Height of the layer in tiles.</summary>
        public int Height { get; internal set; }

        /// <summary>The tiles, indexed [x, y].</summary>
        public Tile[,] Tiles { get; internal set; }
    }

    /// <summary>
    /// A layer of free objects.
    /// </summary>
    public class MapObjectLayer : Layer
    {
        /// <summary>The layer's objects.</summary>
        public List<MapObject> Objects { get; } = new List<MapObject>();
    }

    /// <summary>
    /// An object placed on an object layer.
    /// </summary>
    public class MapObject
    {
        /// <summary>The object's type (its class in newer Tiled files).</summary>
        public string Type { get; internal set; }

        /// <summary>Where the object stands in the world, in pixels.</summary>
        public Rectangle Bounds { get; internal set; }

        /// <summary>The object's own properties.</summary>
        public PropertyCollection Properties { get; } = new PropertyCollection();
    }

    /// <summary>
    /// One tile of a tileset.
    /// </summary>
    public class Tile
    {
        /// <summary>The tileset's texture.</summary>
        public Texture2D Texture { get; internal set; }

        /// <summary>The tile's rectangle in the tileset's texture.</summary>
        public Rectangle Source { get; internal set; }
    }
}
