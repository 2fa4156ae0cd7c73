using System.IO;
using System.IO.Compression;
using System.Linq;
using App;
using Xunit;

namespace Tests.App
{
    /// <summary>
    /// The settings stores and the plan files keep their values through the settings file, and the
    /// plan runner backs a folder up into a zip before converting it.
    /// </summary>
    public class PlanFileTests
    {
        [Fact]
        public void SettingsFileKeepsHeldValuesAndDefaultsMissingOnes()
        {
            string file = Path.Combine(Tests.Library.TempDir.Make(), "plan.xml");
            var saved = new ValueBox<Label2>("Delay", new Label2(1.5, Label2.TokenKind.Seconds));
            var writer = new SettingsFile(file, FileAccessMode.Create);
            Assert.True(saved.Save(writer, "Plan/Step1"));
            writer.Close();

            var reader = new SettingsFile(file, FileAccessMode.Read);
            var loaded = new ValueBox<Label2>("Delay");
            Assert.True(loaded.Load(reader, "Plan/Step1"));
            Assert.True(Label2.AreEqual(saved.Value, loaded.Value));
            Assert.Equal(Label2.TokenKind.Seconds, loaded.Value.Kind);
            Assert.Equal(7, reader.Read("Plan/Missing", 7));
        }

        [Fact]
        public void BackupHoldsEveryFileUnderItsRelativePath()
        {
            string root = Tests.Library.TempDir.Make();
            string plans = Path.Combine(root, "plans");
            Directory.CreateDirectory(Path.Combine(plans, "old"));
            File.WriteAllText(Path.Combine(plans, "a.pln"), "a");
            File.WriteAllText(Path.Combine(plans, "old", "b.pln"), "b");
            string zip = Path.Combine(Tests.Library.TempDir.Make(), "backup.zip");
            var writer = new BackupWriter { RootFolder = root };
            writer.AddFolder(plans, false);
            writer.Save(zip);
            using (ZipArchive archive = ZipFile.OpenRead(zip))
            {
                Assert.Equal(new[] { "plans/a.pln", "plans/old/b.pln" }, archive.Entries.Select(e => e.FullName).OrderBy(n => n));
            }
        }
    }
}
