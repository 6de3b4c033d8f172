using System;
using System.Text;
using System.ComponentModel;
using AS.EntroScripter.Helpers;

namespace AS.EntroScripter
{
    /// <summary>
    /// Defines an entire EntroScript object
    /// </summary>
    public class EntroScript : INotifyPropertyChanged, IEntroScript
    {
        /// <summary>
        /// Author of this config
        /// </summary>
        private string _author;

        /// <summary>
        /// Description of this config
        /// </summary>
        private string _description;
       
        /// <summary>
        /// Contains the full script
        /// </summary>
        private string _script;

        /// <summary>
        /// Author of this config
        /// </summary>
        public string Author
        {
            get
            {
                return _author;
            }
            set
            {
                // Strings compare by value, so assigning identical text raises no notification.
                if (value != _author)
                {
                    _author = value;
                    NotifyPropertyChanged("Author");
                }
            }
        }

        /// <summary>
        /// Description of this config
        /// </summary>
        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                if (value != _description)
                {
                    _description = value;
                    NotifyPropertyChanged("Description");
                }
            }
        }

        /// <summary>
        /// Store the full script within the EntoScript object
        /// </summary>
        public string Script
        {
            get
            {
                return _script;
            }
            set
            {
                if (value != _script)
                {
                    _script = value;
                    NotifyPropertyChanged("Script");
                }
            }
        }
        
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
        /// Ignores this instance's own values and returns a new object built from source. Event
        /// subscribers are not carried over.
        /// </summary>
        public IEntroScript Copy(IEntroScript source)
        {
            EntroScript script = new EntroScript();
            script.Author = source.Author;
            script.Description = source.Description;
            script.Script = source.Script;
            return script;
        }

        /// <summary>
        /// Output the full scirpt, comprised of Header and Script
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("########## ENTROSCRIPT HEADER ##########");
            sb.AppendLine(string.Format("Author : {0}",Author));
            sb.AppendLine(string.Format("Date   : {0}",DateTime.Now.ToString()));
            sb.AppendLine(string.Format("Description : {0}", Description));     
            sb.AppendLine("########## ENTROSCRIPT HEADER ##########");
            sb.AppendLine("<<<<<BEGIN ENTROSCRIPT>>>>>");
            sb.AppendLine(ScriptEncryptor.Encrypt(Script));
            sb.AppendLine("<<<<<END ENTROSCRIPT>>>>>");
            return sb.ToString();
        }
    }
}
