using System.IO;

namespace GarreNia
{
    public static class TextFileReader
    {
        /// <summary>
        /// Reads every line of a text file; the file may be open in another program.
        /// </summary>
        public static string[] ReadAllLines(string filePath)
        {
            using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (StreamReader reader = new StreamReader(fs))
            {
                System.Collections.Generic.List<string> lines = new System.Collections.Generic.List<string>();
                string line;
                while ((line = reader.ReadLine()) != null)
                    lines.Add(line);
                return lines.ToArray();
            }
        }
    }
}
