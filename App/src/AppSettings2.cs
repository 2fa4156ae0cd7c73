namespace App
{
    /// <summary>
    /// One value read from a StateStore; Value is null when the key is not configured.
    /// </summary>
    public sealed class AppSettings2
    {
        public AppSettings2(string value)
        {
            Value = value;
        }

        public string Value { get; }

        public bool Exists => Value != null;

        public bool Found => Exists;

        public string ProgramPath => Value;
    }
}
