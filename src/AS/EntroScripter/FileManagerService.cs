/*
 * Saves and loads script files and records each successful save or load in the shared MRU service.
 * The four-argument Save and Load work inside a fixed folder under the common application data
 * directory. They wrap the script, description and author in a small XML document through
 * CreateFileXML and FromXMLFile. They then set OpenFile to the MRU entry the service returns,
 * which raises PropertyChanged for bound views. The two-argument Save writes raw text to any full
 * path and does not touch the MRU or OpenFile.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Xml;

namespace AS.EntroScripter
{
    public class FileManagerService : IFileManagerService, INotifyPropertyChanged
    {
        /// <summary>
        /// Entry for the file last saved or loaded through the MRU-tracking methods. It is null
        /// until one of them succeeds.
        /// </summary>
        private MRUFile _openFile;
        private IMRUService _mruService;
        public MRUFile OpenFile 
        {
            get
            {
                return _openFile;
            }
            set
            {
                _openFile = value;
                // Raised on every assignment, even when the same entry is set again.
                NotifyPropertyChanged("OpenFile");
            }
        }
        public IMRUService MRU
        {
            get
            {
                return _mruService;
            }
        }
        /// <summary>
        /// Ends with a backslash so file names can be appended directly, e.g. "a.esf" becomes
        /// "...\EntroScripter\a.esf".
        /// </summary>
        private string DEFAULT_FILE_PATH = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\EntroScripter\";

        public FileManagerService(IMRUService mruService)
        {
            _mruService = mruService;
        }

        /// <summary>
        /// Property changed event handler
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Notify that a property has changed
        /// </summary>
        /// <param name="propertyName">the property name that has changed</param>
        private void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Save the passed script to the file path passed
        /// </summary>
        /// <param name="filename">The full path of the filename to store</param>
        /// <param name="script">the full script to store</param>
        /// <returns></returns>
        public bool Save(string filename, string script)
        {
            // Any exception, such as a missing folder or denied access, becomes a false return.
            try
            {
                if (!File.Exists(filename))
                {
                    File.Create(filename).Close();
                }
                File.WriteAllText(filename, script);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool Save(string filename, string description, string script, string author)
        {    
            try
            {
                if (!Directory.Exists(DEFAULT_FILE_PATH))
                {
                    Directory.CreateDirectory(DEFAULT_FILE_PATH);
                }
                // The check ignores case, so "Config" becomes "Config.esf" while "Config.ESF" is
                // kept as it is.
                if(!filename.ToLower().EndsWith(".esf"))
                {
                    filename += ".esf";
                }
                if (!File.Exists(DEFAULT_FILE_PATH + filename))
                {
                    File.Create(DEFAULT_FILE_PATH + filename).Close();
                }
                // The MRU is updated only after the write succeeds. It is keyed by the full path,
                // so a later Load of the same name finds the same entry.
                File.WriteAllText(DEFAULT_FILE_PATH + filename,CreateFileXML(script, description, author));
                this.OpenFile = _mruService.UpdateMRU(DEFAULT_FILE_PATH + filename, description);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
            
        }

        /// <summary>
        /// Load the passed file
        /// </summary>
        /// <param name="filename">the full path of the filename to open</param>
        /// <param name="loadedConfig">the loaded script from the passed file</param>
        /// <returns></returns>
        public bool Load(string filename, out string loadedConfig, out string author, out string description)
        {
            // Out parameters must be assigned on every path, so these start empty, and callers see
            // empty strings whenever false is returned.
            loadedConfig = string.Empty;
            author = string.Empty;
            description = string.Empty;
            
            // filename is relative to the default folder and must include the ".esf" extension
            // that Save added. A missing file returns false, and errors while reading are not
            // caught in this method.
            if (File.Exists(DEFAULT_FILE_PATH + filename))
            {
                string fileContents;
                using (StreamReader reader = File.OpenText(DEFAULT_FILE_PATH + filename))
                {
                    fileContents = reader.ReadToEnd();
                }
                string cfg = string.Empty;
                string desc = string.Empty;
                string authr = string.Empty;
                // Outputs and the MRU change only when all three elements are found.
                if (FromXMLFile(fileContents, out cfg, out desc, out authr))
                {
                    loadedConfig = cfg;
                    author = authr;
                    description = desc;

                    // This overload takes no description, so an existing MRU entry keeps its
                    // stored description rather than the one just read from the file.
                    this.OpenFile = _mruService.UpdateMRU(DEFAULT_FILE_PATH + filename);

                    return true;
                }
                else
                    return false;
            }
            else
            {
                return false;
            }
        }

        private string CreateFileXML(string script, string description, string author)
        {
            XmlDocument xDoc = new XmlDocument();
            XmlElement root = xDoc.CreateElement("File");
            XmlElement scr = xDoc.CreateElement("Script");
            XmlElement desc = xDoc.CreateElement("Description");
            XmlElement auth = xDoc.CreateElement("Author");
            scr.InnerText = script;
            desc.InnerText = description;
            auth.InnerText = author;
            // Elements are written as Description, Author, Script. FromXMLFile finds each one by
            // path, so reading does not depend on this order. InnerText escapes markup characters
            // in the script.
            root.AppendChild(desc);
            root.AppendChild(auth);
            root.AppendChild(scr);
            xDoc.AppendChild(root);
            return xDoc.OuterXml;
        }

        private bool FromXMLFile(string xml, out string script, out string description, out string author)
        {
            script = string.Empty;
            description = string.Empty;
            author = string.Empty;

            try
            {
                XmlDocument xDoc = new XmlDocument();
                // With no resolver, LoadXml does not fetch external DTDs or entities that the file
                // refers to.
                xDoc.XmlResolver = null;
                xDoc.LoadXml(xml);

                // Each element is required. A missing Script, Description or Author returns false,
                // possibly after earlier outputs were filled, and Load ignores those outputs in
                // that case.
                XmlElement scr =  (XmlElement)xDoc.SelectSingleNode("/File/Script");
                if (scr != null)
                {
                    script = scr.InnerText;
                }
                else
                {
                    return false;
                }

                XmlElement desc = (XmlElement)xDoc.SelectSingleNode("/File/Description");
                if (desc != null)
                {
                    description = desc.InnerText;
                }
                else
                {
                    return false;
                }

                XmlElement auth = (XmlElement)xDoc.SelectSingleNode("/File/Author");
                if (auth != null)
                {
                    author = auth.InnerText;
                }
                else
                {
                    return false;
                }
            }
            catch(Exception)
            { 
                // Malformed XML lands here and also yields false.
                return false;
            }

            return true;
        }

       
    }
}
