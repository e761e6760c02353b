// Stand-in for the TiledLib library (not served by any registry): builds a Map from the XML of
// an orthogonal .tmx file (CSV layer data, one tileset image) and loads the tileset's texture.
namespace TiledLib
{
    using System;
    using System.IO;
    using System.Xml.Linq;

    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Content;
    using Microsoft.Xna.Framework.Graphics;

    /// <summary>
    /// Reads a map built by MapWriter.
    /// </summary>
    public class MapReader : ContentTypeReader<Map>
    {
        /// <summary>Builds the map.</summary>
        protected override Map Read(ContentReader input, Map existingInstance)
        {
            XElement root = XElement.Parse(input.ReadString());
            Map map = new Map
            {
                Width = (int)root.Attribute("width"),
                Height = (int)root.Attribute("height"),
                TileWidth = (int)root.Attribute("tilewidth"),
                TileHeight = (int)root.Attribute("tileheight"),
            };
            ReadProperties(root, map.Properties);

            // The image path is relative to the map; content names drop the extension.
            XElement tileset = root.Element("tileset");
            XElement image = tileset.Element("image");
            string mapFolder = Path.GetDirectoryName(input.AssetName.Replace('\\', '/'));
            string source = (string)image.Attribute("source");
            string textureName = Path.Combine(mapFolder, Path.ChangeExtension(source, null));
            Texture2D texture = input.ContentManager.Load<Texture2D>(textureName);
            int firstGid = (int)tileset.Attribute("firstgid");
            int tileWidth = (int)tileset.Attribute("tilewidth");
            int tileHeight = (int)tileset.Attribute("tileheight");
            int columns = texture.Width / tileWidth;

            foreach (XElement element in root.Elements())
            {
                if (element.Name == "layer")
                {
                    TileLayer layer = new TileLayer
                    {
                        Name = (string)element.Attribute("name"),
                        Width = (int)element.Attribute("width"),
                        Height = (int)element.Attribute("height"),
                    };
                    layer.Tiles = new Tile[layer.Width, layer.Height];
                    string[] cells = element.Element("data").Value.Split(new[] { ',', '\n', '\r', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    for (int i = 0; i < cells.Length; i++)
                    {
                        // The top three bits of a gid are flip flags.
                        int index = (int)(uint.Parse(cells[i]) & 0x1FFFFFFF) - firstGid;
                        if (index >= 0)
                        {
                            layer.Tiles[i % layer.Width, i / layer.Width] = new Tile
                            {
                                Texture = texture,
                                Source = new Rectangle(index % columns * tileWidth, index / columns * tileHeight, tileWidth, tileHeight),
                            };
                        }
                    }
                    map.Layers.Add(layer);
                }
                else if (element.Name == "objectgroup")
                {
                    MapObjectLayer layer = new MapObjectLayer { Name = (string)element.Attribute("name") };
                    foreach (XElement o in element.Elements("object"))
                    {
                        MapObject mapObject = new MapObject
                        {
                            Type = (string)o.Attribute("type") ?? (string)o.Attribute("class"),
                            Bounds = new Rectangle((int)(float)o.Attribute("x"), (int)(float)o.Attribute("y"),
                                                   (int)((float?)o.Attribute("width") ?? 0), (int)((float?)o.Attribute("height") ?? 0)),
                        };
                        ReadProperties(o, mapObject.Properties);
                        layer.Objects.Add(mapObject);
                    }
                    map.Layers.Add(layer);
                }
            }
            return map;
        }

        private static void ReadProperties(XElement owner, PropertyCollection properties)
        {
            XElement list = owner.Element("properties");
            if (list == null)
                return;
            foreach (XElement p in list.Elements("property"))
            {
                properties.Add(new Property((string)p.Attribute("name"), (string)p.Attribute("value") ?? p.Value));
            }
        }
    }
}
