using System.Globalization;

namespace App
{
    /// <summary>
    /// The header of a settings file: program name, file kind and the culture the values were
    /// written in, stored under the Profile element. A file without a header does not load.
    /// </summary>
    public sealed class ProfileRecord
    {
        public string Name { get; set; }
        public string ProfileType { set => Name = value; }
        public string ProfileName { set => Name = value; }
        public string ApplicationName { set => Name = value; }
        public string Identifier { set => Name = value; }
        public string strSchema { set => Name = value; }

        public string Kind { get; set; }
        public string Version { set => Kind = value; }
        public string ProfileVersion { set => Kind = value; }
        public string DocumentType { set => Kind = value; }
        public string Key { set => Kind = value; }
        public string Address { set => Kind = value; }
        public string Revision { set => Kind = value; }
        public string strSchemaLocation { set => Kind = value; }

        /// <summary>
        /// Unset, Save records the culture current while writing.
        /// </summary>
        public string Culture { get; set; }
        public string Description { set => Culture = value; }
        public string Format { set => Culture = value; }
        public string CultureName { get => Culture; set => Culture = value; }
        public string Language => Culture;
        public string CultureId => Culture;
        public string CultureCode => Culture;
        public string FormatCode => Culture;

        /// <summary>
        /// A culture given as a number is taken as an LCID.
        /// </summary>
        public static string GetCultureName(string culture) => int.TryParse(culture, out int lcid) ? new CultureInfo(lcid).Name : culture ?? "";
        public static string ToCultureName(string culture) => GetCultureName(culture);
        public static string ResolveCulture(string culture) => GetCultureName(culture);
        public static string FormatCultureName(string culture) => GetCultureName(culture);
        public static string GetLanguage(string culture) => GetCultureName(culture);
        public static string CultureFor(string culture) => GetCultureName(culture);

        private IConfigReader source;

        public bool Load(IConfigReader reader)
        {
            source = reader;
            Name = reader.Read<string>("Profile/Name", null);
            Kind = reader.Read<string>("Profile/Kind", null);
            Culture = reader.Read("Profile/Culture", "");
            return Name != null;
        }
        public bool Read(IConfigReader reader) => Load(reader);
        public bool load_file(IConfigReader reader) => Load(reader);
        public bool TryRead(IRequestReader reader) => Load((IConfigReader)reader);

        /// <summary>
        /// Read from a settings file, the header may be another store's when several share the
        /// file: the reader is settled on the section whose header matches, if there is one.
        /// </summary>
        public bool Matches(string name, string kind) => source is SettingsFile file ? file.FindSection(() => Load(file) && Name == name && Kind == kind) : Name == name && Kind == kind;
        public bool IsMatch(string name, string kind) => Matches(name, kind);
        public bool IsProfile(string name, string kind) => Matches(name, kind);
        public bool check_Schema(string name, string kind) => Matches(name, kind);

        public bool Save(ISettingsWriter writer)
        {
            writer.Write("Profile/Name", Name);
            writer.Write("Profile/Kind", Kind);
            writer.Write("Profile/Culture", Culture ?? CultureInfo.CurrentCulture.Name);
            return true;
        }
        public bool Write(ISettingsWriter writer) => Save(writer);
        public bool WriteTo(ISettingsWriter writer) => Save(writer);
        public bool saveTO_file(ISettingsWriter writer) => Save(writer);
    }
}
