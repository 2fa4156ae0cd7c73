using System.IO;
using App;
using Xunit;

namespace Tests.App
{
    /// <summary>
    /// The settings stores read their keys and sections from the hidden tables, so these save and
    /// load as the stores do, through SettingsFile and ProfileRecord, with keys of their own.
    /// </summary>
    public class SettingsStoreTests
    {
        private static void Save(string file, string section, string kind, string key, string value)
        {
            ISettingsWriter writer = new SettingsFile(file, FileAccessMode.Write);
            writer.SetRoot(section);
            writer.WriteValue(key, value);
            new ProfileRecord { Name = "App", Kind = kind }.Save(writer);
            writer.Close();
        }

        private static SettingsFile Open(string file, string kind)
        {
            var reader = new SettingsFile(file, FileAccessMode.Read);
            var record = new ProfileRecord();
            Assert.True(record.Load(reader) && record.Matches("App", kind));
            return reader;
        }

        [Fact]
        public void TrialTrackerElapsedTimeReadsBack()
        {
            string file = Path.Combine(Tests.Library.TempDir.Make(), "trial.xml");
            var unit = (Quantity.QuantityUnit)3;
            var document = new SettingsFile(file, FileAccessMode.Write);
            ((ISettingsWriter)document).BeginSection("Trial");
            ((ISettingsWriter)document).Write("Elapsed", new Quantity(1234, unit).ConvertTo(unit));
            ((ISettingsWriter)document).Write("Interval", new Quantity(300.4, unit).Round(0));
            ((ISettingsWriter)document).Write("Saved", 42L.ToString());
            new ProfileRecord { Name = "App", Key = "Tracker" }.WriteTo(document);
            ((ISettingsWriter)document).Save();

            var reader = Open(file, "Tracker");
            Assert.Equal(3, ((ISettingsWriter)reader).GetEntryCount("Elapsed") + ((ISettingsWriter)reader).GetEntryCount("Interval") + ((ISettingsWriter)reader).GetEntryCount("Saved"));
            Assert.Equal(1234, ((IRequestReader)reader).Read<Quantity>("Elapsed").ToUnit(unit));
            Assert.Equal(300, ((IRequestReader)reader).Read<Quantity>("Interval").ToUnit(unit));
            Assert.Equal(42L, ((IRequestReader)reader).Read<long>("Saved"));
        }

        [Fact]
        public void StoresSharingAFileKeepEachOthersValues()
        {
            string file = Path.Combine(Tests.Library.TempDir.Make(), "Settings.xml");
            Save(file, "Flow", "FlowKind", "Drain", new Label2(5, Label2.TokenKind.Seconds).Serialize());
            Save(file, "Dates", "DateKind", "Date1", "2026-01-02");
            Save(file, "Flow", "FlowKind", "Drain", new Label2(7, Label2.TokenKind.Seconds).Serialize());

            Assert.Equal(7, Open(file, "FlowKind").Read("Drain", new Label2(1, Label2.TokenKind.Seconds)).Value);
            SettingsFile dates = Open(file, "DateKind");
            Assert.Equal("2026-01-02", dates.Read("Date1", ""));
            Assert.Equal("none", dates.Read("Drain", "none"));

            var other = new ProfileRecord();
            Assert.True(other.Load(new SettingsFile(file, FileAccessMode.Read)));
            Assert.False(other.Matches("App", "OtherKind"));
        }

        [Fact]
        public void SaveRewritesAFileThatDoesNotLoad()
        {
            string file = Path.Combine(Tests.Library.TempDir.Make(), "trial.xml");
            File.WriteAllText(file, "<Settings><Trial>");
            Save(file, "Trial", "Tracker", "Elapsed", "12");
            Assert.Equal(12, Open(file, "Tracker").Read("Elapsed", 0));
        }
    }
}
