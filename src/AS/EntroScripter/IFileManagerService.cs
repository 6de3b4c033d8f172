namespace AS.EntroScripter
{
    /// <summary>
    /// Saves and loads .esf files, and exports scripts
    /// </summary>
    public interface IFileManagerService
    {
        MRUFile OpenFile { get; }
        IMRUService MRU { get; }
        bool Save(string filename, string script);
        bool Save(string filename, string description, string script, string author);
        bool Load(string filename, out string loadedConfig, out string author, out string description);
    }
}
