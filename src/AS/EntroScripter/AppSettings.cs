/*
 * Holds the window's start mode, position and size, and moves them to and from an XML settings
 * document as attributes of one element. FromXML and ToXML both pick the element name from
 * Globals.EngineerMode. Engineer mode reads and writes "EngineerAppSettings" and normal mode uses
 * "AppSettings", so both sets can sit side by side in one document. The properties are plain
 * storage and raise no change notifications. Callers read them after FromXML and set them before
 * ToXML.
 */
using System;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows;
using AS.EntroScripter.Helpers;

namespace AS.EntroScripter
{
    public class AppSettings : ISavedSetting, IAppSettings, INotifyPropertyChanged
    {
        /// <summary>
        /// The start position of the app
        /// </summary>
        private WindowStartupLocation _windowStartPosition = WindowStartupLocation.CenterScreen;
        /// <summary>
        /// Defaults to CenterScreen when no saved value has been read. ToXML stores it as its
        /// numeric enum value.
        /// </summary>
        public WindowStartupLocation WindowStartPosition
        {
            get { return _windowStartPosition; }
            set { _windowStartPosition = value; }
        }

        /// <summary>
        /// X Screen Position
        /// </summary>
        private int _xPos;
        /// <summary>
        /// XPos, YPos, Width and Height stay 0 until FromXML finds their attributes, so a caller
        /// can treat 0 as "never saved".
        /// </summary>
        public int XPos
        {
            get { return _xPos;}
            set { _xPos = value; }
        }

        /// <summary>
        /// Y Screen Postion
        /// </summary>
        private int _yPos;
        public int YPos
        {
            get { return _yPos; }
            set { _yPos = value; }
        }

        /// <summary>
        /// Width of the Window
        /// </summary>
        private int _width;
        public int Width
        {
            get { return _width; }
            set { _width = value; }
        }

        /// <summary>
        /// Height of the Window
        /// </summary>
        private int _height;
        public int Height
        {
            get { return _height; }
            set { _height = value; }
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
        /// Populate with an XML document
        /// </summary>
        /// <param name="xDoc">xml doc holding settings</param>
        public void FromXML(XmlDocument xDoc)
        {
            string type = string.Empty;
            // This prefix must match the one ToXML builds, or settings saved in a mode would not
            // be found again in that mode.
            if (Globals.EngineerMode)
            {
                type = "Engineer";
            }
            // Only the direct children of the document's first child are scanned, so the settings
            // element must sit straight under the root. Sibling elements such as the MRU list are
            // passed over by the name check.
            foreach (XmlElement elem in xDoc.ChildNodes[0])
            {
                //this bit is the app settings, other options are for the
                //MRU etc
                if (elem.Name == type+"AppSettings")
                {
                    // Unknown attributes fall through the switch and are ignored. A missing
                    // attribute leaves its property at its current value.
                    foreach (XmlAttribute attrib in elem.Attributes)
                    {
                        switch (attrib.Name)
                        {
                            case "WindowStartPosition":
                                // Enum.Parse accepts the numeric text that ToXML writes, so a
                                // stored "1" maps back to the member whose value is 1. Text that
                                // is neither a member name nor a number throws.
                                WindowStartPosition = (WindowStartupLocation)System.Enum.Parse(typeof(WindowStartupLocation), attrib.Value);
                                break;
                            case "XPos":
                                // Convert.ToInt32 throws on non-numeric text, and nothing here
                                // catches it, so one bad value stops the rest of the loading.
                                XPos = Convert.ToInt32(attrib.Value);
                                break;
                            case "YPos":
                                YPos = Convert.ToInt32(attrib.Value);
                                break;
                            case "Width":
                                Width = Convert.ToInt32(attrib.Value);
                                break;
                            case "Height":
                                Height = Convert.ToInt32(attrib.Value);
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Append the settings to the XML document
        /// </summary>
        public void ToXML(XmlDocument xDoc)
        {
            string type = string.Empty;
            if (Globals.EngineerMode)
            {
                type = "Engineer";
            }
            // A new element is created on every call, and no existing one is looked for or
            // replaced, so the caller should start from a document that does not yet have it.
            XmlElement appSettings = xDoc.CreateElement(type + "AppSettings");

            XmlAttribute windowStartPosition = xDoc.CreateAttribute("WindowStartPosition");
            // Cast to int so the value is stored as a number: CenterScreen is written as its
            // underlying integer, not its name.
            windowStartPosition.Value = ((int)this.WindowStartPosition).ToString();

            XmlAttribute xPos = xDoc.CreateAttribute("XPos");
            xPos.Value = this.XPos.ToString();

            XmlAttribute yPos = xDoc.CreateAttribute("YPos");
            yPos.Value = this.YPos.ToString();

            XmlAttribute width = xDoc.CreateAttribute("Width");
            width.Value = this.Width.ToString();

            XmlAttribute height = xDoc.CreateAttribute("Height");
            height.Value = this.Height.ToString();

            appSettings.Attributes.Append(windowStartPosition);
            appSettings.Attributes.Append(xPos);
            appSettings.Attributes.Append(yPos);
            appSettings.Attributes.Append(width);
            appSettings.Attributes.Append(height);

            // The document must already have a root node, because the element is appended to its
            // first child.
            xDoc.ChildNodes[0].AppendChild(appSettings);
        }
    }
}
