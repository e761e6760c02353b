/*
 * Reads and writes objects as indented XML using the XNA content pipeline's
 * IntermediateSerializer. ReadFromXml returns a plain object that the caller casts to the expected
 * data type, such as CollectibleData or EnemyData.
 */
namespace Project_Zaldazo.Serialization
{
    using System.Xml;
    using Microsoft.Xna.Framework.Content.Pipeline.Serialization.Intermediate;

    internal abstract class XmlSerializer
    {
        public static void WriteToXml(object xObject, string filePath)
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;

            using (XmlWriter writer = XmlWriter.Create(filePath, settings))
            {
                IntermediateSerializer.Serialize(writer, xObject, null);
            }
        }

        public static object ReadFromXml(string filePath)
        {
            using (XmlReader reader = XmlReader.Create(filePath))
            {
                // The file path is also passed as the reference location for resolving relative
                // paths inside the XML.
                return IntermediateSerializer.Deserialize<object>(reader, filePath);
            }
        }
    }
}
