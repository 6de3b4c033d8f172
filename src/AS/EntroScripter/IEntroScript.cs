namespace AS.EntroScripter
{
    /// <summary>
    /// A script with its author and description
    /// </summary>
    public interface IEntroScript
    {
        string Author { get; set; }
        string Description { get; set; }
        string Script { get; set; }
    }
}
