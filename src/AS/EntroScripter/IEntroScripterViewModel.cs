using System;

namespace AS.EntroScripter
{
    /// <summary>
    /// What the main window binds to
    /// </summary>
    public interface IEntroScripterViewModel
    {
        FileViewModel FileVM { get; }
        IEntroScript Script { get; }
        event EventHandler FileLoaded;
    }
}
