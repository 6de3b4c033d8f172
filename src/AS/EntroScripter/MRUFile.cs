using System;
using System.ComponentModel;

namespace AS.EntroScripter
{
    /// <summary>
    /// Represents a file in the MRU list
    /// </summary>
    public class MRUFile : INotifyPropertyChanged
    {
        /// <summary>
        /// Full path of the file
        /// </summary>
        private string _fullPath;

        /// <summary>
        /// Description of the file
        /// </summary>
        private string _descripiton;
        /// <summary>
        /// Takes the last backslash-separated segment, so @"C:\Data\a.esf" gives "a.esf".
        /// FullFilePath must be set. Forward slashes are not treated as separators.
        /// </summary>
        public string Filename
        {
            get
            {
                string[] sep = { @"\" };
                string[] pathParts = this.FullFilePath.Split(sep, StringSplitOptions.RemoveEmptyEntries);
                return pathParts[pathParts.Length - 1];
            }
        }

        /// <summary>
        /// Define a description for the file not saved in the script
        /// </summary>
        public string Description
        {
            get { return _descripiton; }
            set
            {
                _descripiton = value;
                NotifyPropertyChanged("Description");
            }
        }

        /// <summary>
        /// For @"C:\Data\a.esf" this gives @"C:\Data\", keeping the trailing backslash.
        /// </summary>
        public string Path
        {
            get
            {
                return FullFilePath.Remove(FullFilePath.LastIndexOf(Filename));
            }
        }
       
        /// <summary>
        /// Full Path including filename
        /// </summary>
        public string FullFilePath
        {
            get { return _fullPath; }
            set
            {
                // Filename and Path derive from this value, so both are notified alongside it.
                // Nothing is raised when the same path is assigned again.
                if (_fullPath != value)
                {
                    _fullPath = value;
                    NotifyPropertyChanged("FullFilePath");
                    NotifyPropertyChanged("Filename");
                    NotifyPropertyChanged("Path");
                }
            }
        }

        /// <summary>
        /// Last time the file was accessed
        /// </summary>
        private DateTime _lastAccessed;
        public DateTime LastAccessed
        {
            get { return _lastAccessed; }
            set 
            {
                // LastAccessedValue is derived from this field, so it is notified as well.
                if (_lastAccessed != value)
                {
                    _lastAccessed = value;
                    NotifyPropertyChanged("LastAccessed");
                    NotifyPropertyChanged("LastAccessedValue");
                }
            }
        }

        public string LastAccessedValue
        {
            // Time comes before date, both in the current culture's format.
            get { return _lastAccessed.ToLongTimeString() + " " + _lastAccessed.ToShortDateString(); }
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
        /// LastAccessed stays at DateTime.MinValue until it is assigned.
        /// </summary>
        public MRUFile()
        {

        }
        /// <summary>
        /// Stamps the current time, so a new entry always counts as accessed today.
        /// </summary>
        public MRUFile(string fullpath)
        {
            this.FullFilePath = fullpath;
            this.LastAccessed = DateTime.Now;
        }

        public MRUFile(string fullpath, DateTime accessed)
        {
            this.FullFilePath = fullpath;
            this.LastAccessed = accessed;
        }
    }
}
