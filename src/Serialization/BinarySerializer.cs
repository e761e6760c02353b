namespace Project_Zaldazo.Serialization
{
    using System.IO;
    using System.Runtime.Serialization.Formatters.Binary;

    /// <summary>
    /// Saves and loads whole objects with BinaryFormatter. ReadFromFile returns whatever the file
    /// holds, and callers cast the result.
    /// </summary>
    internal abstract class BinarySerializer
    {
        /// <summary>
        /// Makes the directory where it is missing.
        /// </summary>
        public static void WriteToFile(object bObject, string filePath, string directory)
        {
            Directory.CreateDirectory(directory);

            using (FileStream stream = File.Create(filePath))
            {
                new BinaryFormatter().Serialize(stream, bObject);
            }
        }

        /// <summary>
        /// Reads back what WriteToFile wrote.
        /// </summary>
        public static object ReadFromFile(string filePath, string directory)
        {
            using (FileStream stream = File.OpenRead(filePath))
            {
                return new BinaryFormatter().Deserialize(stream);
            }
        }
    }
}
