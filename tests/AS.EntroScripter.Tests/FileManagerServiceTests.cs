/*
 * Drives FileManagerService with a RecordingMRU in place of the real MRU. A save of a bare name is
 * then loaded back by that name plus ".esf". Each round trip must return the same text and put the
 * full path into the MRU. Files that are missing, or that lack one element, must fail without
 * touching the MRU or OpenFile. xUnit creates a new instance for each test, so each test gets a
 * fresh recorder and service, and Dispose deletes the test's .esf file afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Xunit;

namespace AS.EntroScripter.Tests
{
    /// <summary>
    /// Save and open, as the File tab uses FileManagerService
    /// </summary>
    public class FileManagerServiceTests : IDisposable
    {
        private static readonly string Folder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\EntroScripter\";
        private const string Name = "EntroScripterTests";

        private RecordingMRU _mru = new RecordingMRU();
        private FileManagerService _fileManager;

        public FileManagerServiceTests()
        {
            _fileManager = new FileManagerService(_mru);
        }

        public void Dispose()
        {
            File.Delete(Folder + Name + ".esf");
        }

        [Fact]
        public void SaveThenLoadGivesTheScriptBackAndMovesTheFileUpTheMRU()
        {
            // The script holds <, &&, quotes, a newline and a tag, which must survive the file
            // format unchanged.
            string script = "if a < b && c > \"d\" then 'e'\n<tag/>";

            Assert.True(_fileManager.Save(Name, "the description", script, "the author"));
            // Save turns the bare name into the full .esf path and records it with the description
            // through the two-argument UpdateMRU.
            Assert.Equal(new[] { Folder + Name + ".esf|the description" }, _mru.Calls);

            string loaded, author, description;
            Assert.True(_fileManager.Load(Name + ".esf", out loaded, out author, out description));
            Assert.Equal(script, loaded);
            Assert.Equal("the author", author);
            Assert.Equal("the description", description);
            // The second recorded call is the one Load made, through the one-argument overload, so
            // it carries no "|description" part.
            Assert.Equal(Folder + Name + ".esf", _mru.Calls[1]);
            Assert.Equal(Folder + Name + ".esf", _fileManager.OpenFile.FullFilePath);
        }

        /// <summary>
        /// With null no file is written at all. Each other case writes an otherwise valid file
        /// without the named element.
        /// </summary>
        [Theory]
        [InlineData(null)]
        [InlineData("Script")]
        [InlineData("Description")]
        [InlineData("Author")]
        public void LoadOfAMissingOrIncompleteFileFailsAndLeavesTheMRUAlone(string missingElement)
        {
            if (missingElement != null)
            {
                XmlDocument xDoc = new XmlDocument();
                xDoc.LoadXml("<File><Description>d</Description><Author>a</Author><Script>s</Script></File>");
                xDoc.DocumentElement.RemoveChild(xDoc.DocumentElement[missingElement]);
                Directory.CreateDirectory(Folder);
                File.WriteAllText(Folder + Name + ".esf", xDoc.OuterXml);
            }

            string loaded, author, description;
            Assert.False(_fileManager.Load(Name + ".esf", out loaded, out author, out description));
            // A failed load must neither record the file as recently used nor set OpenFile.
            Assert.Empty(_mru.Calls);
            Assert.Null(_fileManager.OpenFile);
        }

        /// <summary>
        /// Records the calls that MRUService would get, which needs WPF to be created
        /// </summary>
        private class RecordingMRU : IMRUService
        {
            /// <summary>
            /// Each call is stored as a string. Calls from the two-argument overload join the name
            /// and description with "|", so the assertions can tell which overload ran.
            /// </summary>
            public List<string> Calls = new List<string>();

            public MRUFile UpdateMRU(string filename)
            {
                Calls.Add(filename);
                return new MRUFile(filename);
            }

            public MRUFile UpdateMRU(string filename, string description)
            {
                Calls.Add(filename + "|" + description);
                return new MRUFile(filename);
            }

            public void FromXML(XmlDocument xDoc)
            {
            }

            public void ToXML(XmlDocument xDoc)
            {
            }
        }
    }
}
