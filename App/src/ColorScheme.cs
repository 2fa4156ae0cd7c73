namespace App
{
    /// <summary>A value text read as its number and the unit that follows it ("12.5 kB").</summary>
    public sealed class ColorScheme
    {
        public ColorScheme(string text)
        {
            string[] parts = (text ?? string.Empty).Trim().Split(new[] { ' ' }, 2);
            double.TryParse(parts[0], out double value);
            Value = value;
            Unit = parts.Length > 1 ? parts[1].Trim() : string.Empty;
        }

        public double Value { get; }

        public string Unit { get; }
    }
}
