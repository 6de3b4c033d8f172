using System.Collections.Generic;
using System.Xml;
using AS.EntroScripter.Helpers;

namespace AS.EntroScripter
{
    /// <summary>
    /// Hands the stored settings document to each registered setting, and writes them back into
    /// it. The document's root element is Settings.
    /// </summary>
    public class SettingsManager : ISettingsManager
    {
        private ISettingsManagerRepository _repository;
        private List<ISavedSetting> _settings = new List<ISavedSetting>();

        public SettingsManager(ISettingsManagerRepository repository)
        {
            _repository = repository;
        }

        public void Register(ISavedSetting setting)
        {
            _settings.Add(setting);
        }

        /// <summary>
        /// With no stored document yet, every setting keeps its default.
        /// </summary>
        public void Load()
        {
            XmlDocument xDoc = _repository.Load();
            if (xDoc == null)
                return;
            foreach (ISavedSetting setting in _settings)
            {
                setting.FromXML(xDoc);
            }
        }

        /// <summary>
        /// Writes a new document holding each registered setting's element once. Stored elements
        /// that no setting wrote, such as the other mode's placement, are kept as they were.
        /// </summary>
        public void Save()
        {
            XmlDocument xDoc = new XmlDocument();
            xDoc.AppendChild(xDoc.CreateElement("Settings"));
            foreach (ISavedSetting setting in _settings)
            {
                setting.ToXML(xDoc);
            }

            XmlDocument stored = _repository.Load();
            if (stored != null)
            {
                foreach (XmlNode node in stored.DocumentElement.ChildNodes)
                {
                    if (xDoc.DocumentElement[node.Name] == null)
                        xDoc.DocumentElement.AppendChild(xDoc.ImportNode(node, true));
                }
            }
            _repository.Save(xDoc);
        }
    }
}
