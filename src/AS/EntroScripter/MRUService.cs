/*
 * Keeps the list of recently used script files, capped at eight, and exposes it both whole and as
 * two filtered, sorted views for binding. TodaysFiles and EarlierFiles share AllFiles as their
 * source and split it by whether LastAccessed falls on the current date, each sorted newest first.
 * FileManagerService calls UpdateMRU on each save or load. UpdateMRU either touches an existing
 * entry and refreshes both views, or adds a new entry and drops the oldest once the cap is passed.
 * FromXML and ToXML move the list to and from the "MRU" element of the settings document.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Windows;
using System.Windows.Data;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Xml.Serialization;
using System.IO;
using System.Xml.Linq;
using System.Xml.XPath;
using AS.EntroScripter.Helpers;

namespace AS.EntroScripter
{
    public class MRUService : ISavedSetting, IMRUService
    {
        /// <summary>
        /// Upper bound kept by UpdateMRU: once a ninth entry is added, the entry with the earliest
        /// LastAccessed is removed, leaving eight.
        /// </summary>
        private const int MRU_FILES_TRACKED = 8;

        /// <summary>
        /// Define an observable collection for MRU files
        /// </summary>
        private ObservableCollection<MRUFile> _files = new ObservableCollection<MRUFile>();
        public ObservableCollection<MRUFile> AllFiles
        {
            get { return _files; }
            set { _files = value; }
        }

        /// <summary>
        /// Both views read from the same collection, and their filters are exact opposites, so each
        /// non-null entry shows in exactly one of them.
        /// </summary>
        private CollectionViewSource _todaysFiles;
        public CollectionViewSource TodaysFiles
        {
            get { return _todaysFiles; }
        }

        private CollectionViewSource _earlierFiles;
        public CollectionViewSource EarlierFiles
        {
            get { return _earlierFiles; }
        }

        /// <summary>
        /// Optional logger. The parameterless constructor leaves it null, which is why every log
        /// call below checks for null first.
        /// </summary>
        private ILoggingService _ls;
            

        public MRUService()
        {
            _ls = null;

            //filter for Todays files (MRU)
            _todaysFiles = new CollectionViewSource();
            _todaysFiles.Source = AllFiles;
            _todaysFiles.Filter += FilterTodaysFiles;
            _todaysFiles.SortDescriptions.Add(new SortDescription("LastAccessed", ListSortDirection.Descending));

            //filter for earlier MRU files
            _earlierFiles = new CollectionViewSource();
            _earlierFiles.Source = AllFiles;
            _earlierFiles.Filter += FilterEarlierFiles;
            _earlierFiles.SortDescriptions.Add(new SortDescription("LastAccessed", ListSortDirection.Descending));
        }

        public MRUService(ILoggingService ls)
        {
            _ls = ls;

            //filter for Todays files (MRU)
            _todaysFiles = new CollectionViewSource();
            _todaysFiles.Source = AllFiles;
            _todaysFiles.Filter += FilterTodaysFiles;
            _todaysFiles.SortDescriptions.Add(new SortDescription("LastAccessed", ListSortDirection.Descending));

            //filter for earlier MRU files
            _earlierFiles = new CollectionViewSource();
            _earlierFiles.Source = AllFiles;
            _earlierFiles.Filter += FilterEarlierFiles;
            _earlierFiles.SortDescriptions.Add(new SortDescription("LastAccessed", ListSortDirection.Descending));
        }

        /// <summary>
        /// Accepted starts as true, so the handler only has to reject. An entry whose date is not
        /// today is dropped, and so is a null item.
        /// </summary>
        private void FilterTodaysFiles(object sender, FilterEventArgs e)
        {
            if (e.Item != null)
            {
                MRUFile _r = (MRUFile)e.Item;
                if (_r.LastAccessed.Date != DateTime.Now.Date)
                {
                    e.Accepted = false;
                    return;
                }
            }
            else
                e.Accepted = false;
        }

        /// <summary>
        /// Filter the view to the files last accessed before today
        /// </summary>
        /// <param name="sender">the sender of the filter request</param>
        /// <param name="e">for accepting the filter</param>
        private void FilterEarlierFiles(object sender, FilterEventArgs e)
        {
            if (e.Item != null)
            {
                MRUFile _r = (MRUFile)e.Item;
                // The reverse of the FilterTodaysFiles test, so an entry from today is rejected
                // here and shown only in the other view.
                if (_r.LastAccessed.Date == DateTime.Now.Date)
                {
                    e.Accepted = false;
                    return;
                }
            }
            else
                e.Accepted = false;
        }

        public MRUFile UpdateMRU(string filename)
        {

            MRUFile _file = _files.Where(w => w.FullFilePath == filename).FirstOrDefault();

            if (_file != null)
            {
                //update the accessed time and refresh the observablecollection (also resorted)
                _file.LastAccessed = DateTime.Now;
                // Changing LastAccessed on an existing item does not re-run the filters or
                // sorting. Both views are refreshed so the entry moves, e.g. from the Earlier view
                // to the top of Today.
                _todaysFiles.View.Refresh();
                _earlierFiles.View.Refresh();
                return _file;
            }
            else
            {
                // The new entry gets the current time from the MRUFile constructor. Adding and
                // removing through the ObservableCollection notify the views themselves.
                _file = new MRUFile(filename);
                _files.Add(_file);
                // Example: with eight entries, opening a new file makes nine, and the entry with
                // the oldest LastAccessed is removed, bringing the count back to eight.
                if (_files.Count > MRU_FILES_TRACKED)
                    _files.Remove(_files.OrderBy(o => o.LastAccessed).FirstOrDefault());

                return _file;
            }
        }

        /// <summary>
        /// Same as the single-argument overload, but it also sets the description on both an
        /// existing entry and a new one.
        /// </summary>
        public MRUFile UpdateMRU(string filename, string description)
        {

            MRUFile _file = _files.Where(w => w.FullFilePath == filename).FirstOrDefault();

            if (_file != null)
            {
                //update the accessed time and refresh the observablecollection (also resorted)
                _file.LastAccessed = DateTime.Now;
                _file.Description = description;
                _todaysFiles.View.Refresh();
                _earlierFiles.View.Refresh();

                return _file;
            }
            else
            {
                _file = new MRUFile(filename);
                _file.Description = description;
                _files.Add(_file);
                if (_files.Count > MRU_FILES_TRACKED)
                    _files.Remove(_files.OrderBy(o => o.LastAccessed).FirstOrDefault());
                
                return _file;
            }
        }

        public void FromXML(XmlDocument xDoc)
        {
            // The path is relative to the document node, so the root element must be named
            // Settings.
            XmlNodeList xMRUFiles = xDoc.SelectNodes("Settings/MRU/MRUFile");
            // Entries are added to whatever the list already holds, and the eight-entry cap is not
            // applied here.
            foreach (XmlElement node in xMRUFiles)
            {
                MRUFile _f = new MRUFile();
                if (node.HasAttribute("Path"))
                {
                    _f.FullFilePath = node.Attributes["Path"].Value.ToString();
                }
                else
                {
                    if (_ls != null)
                        _ls.Trace("MRU in XML with no Path");
                    continue;
                }

                // An entry without an access time, or with one that cannot be parsed, is logged
                // and skipped, just like one without a path.
                if (node.HasAttribute("Accessed"))
                {
                    try
                    {
                        // Parsed under the current culture, matching the culture-dependent
                        // ToString that ToXML uses to write it.
                        _f.LastAccessed = DateTime.Parse(node.Attributes["Accessed"].Value.ToString());
                    }
                    catch (Exception e)
                    {
                        if (_ls != null)
                            _ls.TraceException("Error parsing MRU Date/Time",e);
                        continue;
                    }
                }
                else
                {
                    if (_ls != null)
                        _ls.Trace("MRU in XML with no Last Accessed");
                    continue;
                }

                // Description is optional; without it the entry keeps a null description.
                if (node.HasAttribute("Description"))
                {
                    try
                    {
                        _f.Description = node.Attributes["Description"].Value.ToString();
                    }
                    catch (Exception e)
                    {
                        if(_ls != null)
                            _ls.TraceException("Error parsing MRU Description", e);
                        continue;
                    }
                }
                _files.Add(_f);
            }
        }

        public void ToXML(XmlDocument xDoc)
        {
            XmlElement MRU = xDoc.CreateElement("MRU");

            foreach (MRUFile _f in _files)
            {
                XmlElement MRUFILE = xDoc.CreateElement("MRUFile");
                XmlAttribute Path = xDoc.CreateAttribute("Path");
                Path.Value = _f.FullFilePath;

                XmlAttribute Accessed = xDoc.CreateAttribute("Accessed");
                Accessed.Value = _f.LastAccessed.ToString();

                XmlAttribute Description = xDoc.CreateAttribute("Description");
                // The attribute is appended in every case, with an empty value when there is no
                // description, and FromXML reads that back as an empty string.
                if(!string.IsNullOrEmpty(_f.Description))
                    Description.Value = _f.Description.ToString();

                MRUFILE.Attributes.Append(Path);
                MRUFILE.Attributes.Append(Accessed);
                MRUFILE.Attributes.Append(Description);
                MRU.AppendChild(MRUFILE);
            }
            // As in AppSettings, the document must already have a root, and a new MRU element is
            // added on each call.
            xDoc.ChildNodes[0].AppendChild(MRU);
        }
    }
}
