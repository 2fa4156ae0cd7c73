using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using Torvomex.Library;
using Xunit;

namespace Tests.Library
{
    [Collection("ui")]
    public class UiTests
    {
        static string LangFile(string culture, string language, string id, string text)
        {
            return "<StringTable Language=\"" + language + "\" EnglishName=\"" + language + "\" Culture=\"" + culture + "\">"
                + "\n<section name=\"__Main__\">\n<string id=\"" + id + "\"><text>" + text + "</text><comment>c</comment></string>\n"
                + "</section></StringTable>";
        }

        [Fact]
        public void LocaliseTranslatesWithFallbackAndRestores()
        {
            string dir = TempDir.Make();
            File.WriteAllText(Path.Combine(dir, "EN.xml"), LangFile("en-GB", "English", "@Save", " Save "));
            File.WriteAllText(Path.Combine(dir, "FR.xml"), LangFile("fr-FR", "Francais", "@Open", "Ouvrir"));
            Localise.Initialise(dir, "FR");
            Assert.Equal("Francais", Localise.LanguageName);
            Assert.Equal("fr-FR", Localise.CultureID);
            Assert.Equal("Ouvrir", Localise.Translate("@Open"));
            Assert.Equal("Save", Localise.Translate("@Save"));
            Assert.Equal("@Gone", Localise.Translate("@Gone"));
            Assert.Equal("plain", Localise.Translate("plain"));

            Panel parent = new Panel();
            Button button = new Button { Text = "@Open" };
            parent.Controls.Add(button);
            Localise.Translate(parent);
            Assert.Equal("Ouvrir", button.Text);
            Localise.Restore(parent);
            Assert.Equal("@Open", button.Text);
            Assert.Equal(new[] { "English", "Francais" }, System.Linq.Enumerable.OrderBy(Localise.LanguageList(), s => s));
            Assert.Equal("FR", Localise.IDforLanguage("Francais"));
        }

        [Fact]
        public void NarrativeStacksMessagesAndRunsClearAction()
        {
            Label box = new Label();
            Button clear = new Button();
            Narrative.NotifyUI(box, clear);
            bool cleared = false;
            Narrative.Message("first", () => cleared = true);
            Narrative.AddMessage("second");
            Assert.Equal("second", box.Text);
            Assert.True(clear.Enabled);
            Narrative.Clear();
            Assert.Equal("first", box.Text);
            Assert.False(cleared);
            Narrative.Clear();
            Assert.True(cleared);
            Assert.Equal("", box.Text);
            Assert.False(clear.Enabled);

            Narrative.Message("a");
            Narrative.AddMessage("b");
            Narrative.ClearAll();
            Assert.Equal("", box.Text);

            Narrative.NotifyUI(new Label());
            bool ran = false;
            Narrative.Message("only a label", () => ran = true);
            Narrative.Clear();
            Assert.True(ran);
        }

        [Fact]
        public void SplashPanelHidesAfterLastStage()
        {
            using (SplashPanel splash = new SplashPanel())
            {
                splash.Show();
                splash.TotalStages = 2;
                splash.NextStage();
                Assert.True(splash.Visible);
                splash.NextStage();
                Assert.False(splash.Visible);
            }
        }

        [Fact]
        public void ProductIdReadsPartFromRegistry()
        {
            RegistryKey key = Registry.LocalMachine.CreateSubKey("Software\\Torvomex\\TSTPC001");
            key.SetValue("Name", "Bench");
            key.SetValue("IsLicenced", 1);
            key.SetValue("Licence", "/lic");
            key.Close();
            try
            {
                ProductInfo info = new ProductID().Read("TSTPC001");
                Assert.True(info.IsPresent);
                Assert.Equal("Bench", info.ProductName);
                Assert.True(info.IsLicensed);
                Assert.Equal("/lic", info.Maintenance);
                Assert.Equal("0.00", info.Version);
                Assert.False(new ProductID().Read("TSTPC404").IsPresent);
            }
            finally
            {
                Registry.LocalMachine.DeleteSubKeyTree("Software\\Torvomex\\TSTPC001");
            }
        }
    }
}
