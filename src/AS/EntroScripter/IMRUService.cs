using AS.EntroScripter.Helpers;

namespace AS.EntroScripter
{
    /// <summary>
    /// Moves a saved or loaded file to the top of the recently used files
    /// </summary>
    public interface IMRUService : ISavedSetting
    {
        MRUFile UpdateMRU(string filename);
        MRUFile UpdateMRU(string filename, string description);
    }
}
