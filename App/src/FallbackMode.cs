namespace App
{
    /// <summary>The field descriptor used when no specific one applies.</summary>
    public sealed class FallbackMode
    {
        public static readonly FallbackMode Instance = new FallbackMode();

        public static FallbackMode Default => Instance;
    }
}
