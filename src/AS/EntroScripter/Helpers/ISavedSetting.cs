using System.Xml;

namespace AS.EntroScripter.Helpers
{
    /// <summary>
    /// A setting that is read from and appended to the settings XML document
    /// </summary>
    public interface ISavedSetting
    {
        void FromXML(XmlDocument xDoc);
        void ToXML(XmlDocument xDoc);
    }
}
