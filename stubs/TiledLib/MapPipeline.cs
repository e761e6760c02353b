// Stand-in for the TiledLib library (not served by any registry): the content pipeline side.
// mgcb imports a .tmx file as its XML text and writes it into the .xnb; MapReader builds the Map.
namespace TiledLib
{
    using System.IO;

    using Microsoft.Xna.Framework.Content.Pipeline;
    using Microsoft.Xna.Framework.Content.Pipeline.Serialization.Compiler;

    /// <summary>
    /// The text of a .tmx file on its way through the pipeline.
    /// </summary>
    public class MapContent
    {
        /// <summary>The map file's XML.</summary>
        public string Xml;
    }

    /// <summary>
    /// Imports a map saved by Tiled.
    /// </summary>
    [ContentImporter(".tmx", DisplayName = "Tiled Map Importer", DefaultProcessor = "PassThroughProcessor")]
    public class TmxImporter : ContentImporter<MapContent>
    {
        /// <summary>Reads the map file.</summary>
        public override MapContent Import(string filename, ContentImporterContext context)
        {
            return new MapContent { Xml = File.ReadAllText(filename) };
        }
    }

    /// <summary>
    /// Writes a map's XML into its .xnb.
    /// </summary>
    [ContentTypeWriter]
    public class MapWriter : ContentTypeWriter<MapContent>
    {
        /// <summary>Writes the map.</summary>
        protected override void Write(ContentWriter output, MapContent value)
        {
            output.Write(value.Xml);
        }

        /// <summary>The type that the game loads.</summary>
        public override string GetRuntimeType(TargetPlatform targetPlatform)
        {
            return typeof(Map).AssemblyQualifiedName;
        }

        /// <summary>The reader that builds the Map.</summary>
        public override string GetRuntimeReader(TargetPlatform targetPlatform)
        {
            return typeof(MapReader).AssemblyQualifiedName;
        }
    }
}
