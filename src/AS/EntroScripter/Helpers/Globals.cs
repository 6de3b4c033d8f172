namespace AS.EntroScripter.Helpers
{
    /// <summary>
    /// Values shared by the whole program
    /// </summary>
    public static class Globals
    {
        /// <summary>
        /// True when the program was started with the argument ENG
        /// </summary>
        public static bool EngineerMode { get; set; }
    }
}
