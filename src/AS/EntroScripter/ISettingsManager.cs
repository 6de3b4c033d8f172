using AS.EntroScripter.Helpers;

namespace AS.EntroScripter
{
    /// <summary>
    /// Loads the registered settings from the settings document and saves them to it
    /// </summary>
    public interface ISettingsManager
    {
        void Register(ISavedSetting setting);
        void Load();
        void Save();
    }
}
