/*
 * Runs SettingsManager against the real Settings.xml, with PlacementSetting in place of the
 * WPF-bound settings. Each test starts with no settings file. The constructor keeps the machine's
 * file and deletes it, and Dispose puts the file back. Manager builds a manager with the given
 * settings registered. The tests check the following: saves from both modes keep each other's
 * elements without duplicating them; Load returns what Save wrote; a missing file leaves defaults
 * alone.
 */
using System;
using System.IO;
using System.Xml;
using Xunit;

namespace AS.EntroScripter.Tests
{
    /// <summary>
    /// Settings, as the windows join SettingsManager and SettingsManagerRepository
    /// </summary>
    public class SettingsManagerTests : IDisposable
    {
        private static readonly string SettingsFile = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\EntroScripter\Settings.xml";

        /// <summary>
        /// The machine's own settings, put back when the test ends
        /// </summary>
        private byte[] _stored;

        public SettingsManagerTests()
        {
            if (File.Exists(SettingsFile))
                _stored = File.ReadAllBytes(SettingsFile);
            File.Delete(SettingsFile);
        }

        public void Dispose()
        {
            File.Delete(SettingsFile);
            if (_stored != null)
                File.WriteAllBytes(SettingsFile, _stored);
        }

        private static SettingsManager Manager(params PlacementSetting[] settings)
        {
            SettingsManager manager = new SettingsManager(new SettingsManagerRepository());
            foreach (PlacementSetting setting in settings)
                manager.Register(setting);
            return manager;
        }

        [Fact]
        public void WhatSaveWritesLoadHandsBackAndTheOtherModesPlacementIsKept()
        {
            // The engineer-mode manager saves first, so the normal manager's saves find an
            // EngineerAppSettings element that none of its own settings writes.
            Manager(new PlacementSetting("EngineerAppSettings", "1")).Save();
            SettingsManager normal = Manager(new PlacementSetting("AppSettings", "2"), new PlacementSetting("MRU", "3"));
            normal.Save();
            // The second save reads back a file that already has AppSettings and MRU. With three
            // children and no more, neither save duplicated an element, and the engineer element
            // was carried across.
            normal.Save();

            XmlDocument stored = new XmlDocument();
            stored.Load(SettingsFile);
            // PlacementSetting.ToXML appends to ChildNodes[0], so the root must be the file's
            // first child for a later save to add to it.
            Assert.Equal("Settings", stored.ChildNodes[0].Name);
            Assert.Equal(3, stored.DocumentElement.ChildNodes.Count);

            PlacementSetting engineer = new PlacementSetting("EngineerAppSettings", null);
            PlacementSetting mru = new PlacementSetting("MRU", null);
            Manager(engineer, mru).Load();
            Assert.Equal("1", engineer.Value);
            Assert.Equal("3", mru.Value);
        }

        [Fact]
        public void LoadWithNoSettingsFileLeavesTheSettingsAsTheyWere()
        {
            PlacementSetting setting = new PlacementSetting("AppSettings", "default");
            // With no settings file the repository returns null and Load stops, so the default
            // value is left in place.
            Manager(setting).Load();
            Assert.Equal("default", setting.Value);
        }

        /// <summary>
        /// Stands for AppSettings and MRUService, which need WPF: one element with one value
        /// </summary>
        private class PlacementSetting : Helpers.ISavedSetting
        {
            private string _element;
            public string Value;

            public PlacementSetting(string element, string value)
            {
                _element = element;
                Value = value;
            }

            public void FromXML(XmlDocument xDoc)
            {
                // Reads the Value attribute of this setting's element under the Settings root. If
                // that element is absent the lookup gives null and this line throws, so the tests
                // only load elements that were saved.
                Value = xDoc.SelectSingleNode("Settings/" + _element + "/@Value").Value;
            }

            public void ToXML(XmlDocument xDoc)
            {
                XmlElement elem = xDoc.CreateElement(_element);
                elem.SetAttribute("Value", Value);
                // Appends to the document's first child, which is the Settings root that
                // SettingsManager.Save creates.
                xDoc.ChildNodes[0].AppendChild(elem);
            }
        }
    }
}
