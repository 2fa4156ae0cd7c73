namespace App
{
    /// <summary>
    /// The user's choices for result files; nothing sets them yet, so they keep their defaults.
    /// </summary>
    public sealed class UserOptions
    {
        public static UserOptions Current { get; } = new UserOptions();

        public bool KeepResultEntries { get; set; }
    }
}
