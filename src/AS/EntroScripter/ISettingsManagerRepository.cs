using System.Xml;

namespace AS.EntroScripter
{
    /// <summary>
    /// Where the settings document is stored
    /// </summary>
    public interface ISettingsManagerRepository
    {
        /// <summary>
        /// The stored document, or null when there is none yet
        /// </summary>
        XmlDocument Load();
        void Save(XmlDocument xDoc);
    }
}
