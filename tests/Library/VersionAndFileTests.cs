using System;
using System.IO;
using System.Linq;
using Torvomex.Library;
using Xunit;

namespace Tests.Library
{
    public class VersionAndFileTests
    {
        [Theory]
        [InlineData(203, "v2.05rc3")]
        [InlineData(105, "v2.05b5")]
        [InlineData(7, "v2.05p7")]
        [InlineData(0, "v2.05")]
        [InlineData(300, "v2.05")]
        public void TorvomexFormatMarksRevisionRanges(int revision, string expected)
        {
            Assert.Equal(expected, ProgVersion.ToTorvomexFormat(new Version(2, 5, 1, revision)));
        }

        [Fact]
        public void CoreVersionUsesTheStandardForm()
        {
            Version v = typeof(CoreVersion).Assembly.GetName().Version;
            Assert.Equal("v2.5.1.7", ProgVersion.ToStandardFormat(new Version(2, 5, 1, 7)));
            Assert.Equal(ProgVersion.ToStandardFormat(v), new CoreVersion().ToString());
        }

        [Fact]
        public void FileSetSelectsMatchingFilesAndCopiesThem()
        {
            string src = TempDir.Make(), dst = TempDir.Make();
            File.WriteAllText(Path.Combine(src, "a.xsl"), "A");
            File.WriteAllText(Path.Combine(src, "b.txt"), "B");
            FileSet set = new FileSet();
            set.SelectFrom(src, "*.xsl");
            set.CopyTo(dst);
            Assert.Equal(new[] { "a.xsl" }, set.NameList);
            Assert.Equal(new[] { "a.xsl" }, Directory.GetFiles(dst).Select(Path.GetFileName));

            set.SelectFrom(TempDir.Make(), "*.xsl");
            Assert.Empty(set.NameList);
        }

        [Fact]
        public void CodeFileSetListsVersionOrNoVersion()
        {
            string dir = TempDir.Make();
            File.Copy(typeof(Xunit.FactAttribute).Assembly.Location, Path.Combine(dir, "a.dll"));
            File.WriteAllText(Path.Combine(dir, "b.dll"), "not an assembly");
            CodeFileSet set = new CodeFileSet();
            set.Path = dir;
            set.Pattern = "*.dll";
            Version v = typeof(Xunit.FactAttribute).Assembly.GetName().Version;
            Assert.Equal(2, set.Count);
            Assert.Equal(new[] { "a.dll: " + v, "b.dll: No Version" }, set.VersionInfo.OrderBy(s => s));
        }

        [Fact]
        public void StyleSheetSetCopiesOnlyThatLanguagesSheets()
        {
            string root = TempDir.Make();
            Directory.CreateDirectory(Path.Combine(root, "FR"));
            File.WriteAllText(Path.Combine(root, "FR", "report.xsl"), "fr");
            Assert.True(StyleSheetSet.ToLanguage(root, "FR"));
            Assert.Equal("fr", File.ReadAllText(Path.Combine(root, "report.xsl")));
            Assert.False(StyleSheetSet.ToLanguage(root, "DE"));
        }
    }

    static class TempDir
    {
        public static string Make()
        {
            string dir = Path.Combine(Path.GetTempPath(), "tvx" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }
    }
}
