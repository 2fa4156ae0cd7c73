namespace App
{
    /// <summary>
    /// Picks the report number for a report file: the current counter value.
    /// </summary>
    public sealed class ReportSettings
    {
        public static ReportSettings Instance { get; } = new ReportSettings();

        public int GetReportIndex(uint counter) => checked((int)counter);
    }
}
