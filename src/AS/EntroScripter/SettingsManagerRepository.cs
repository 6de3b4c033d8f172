using System;
using System.IO;
using System.Xml;

namespace AS.EntroScripter
{
    /// <summary>
    /// Keeps the settings document in Settings.xml, beside the .esf files under the common
    /// application data folder.
    /// </summary>
    public class SettingsManagerRepository : ISettingsManagerRepository
    {
        private string FOLDER_PATH = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\EntroScripter\";
        private const string FILE_NAME = "Settings.xml";

        public XmlDocument Load()
        {
            if (!File.Exists(FOLDER_PATH + FILE_NAME))
                return null;
            XmlDocument xDoc = new XmlDocument();
            xDoc.Load(FOLDER_PATH + FILE_NAME);
            return xDoc;
        }

        /// <summary>
        /// The document is written without an XML declaration, so its root stays its first child.
        /// </summary>
        public void Save(XmlDocument xDoc)
        {
            Directory.CreateDirectory(FOLDER_PATH);
            xDoc.Save(FOLDER_PATH + FILE_NAME);
        }
    }
}
