namespace App
{
    /// <summary>
    /// Builds a settings file: the root element name, the values, and Close to write it to disk.
    /// </summary>
    public interface ISettingsWriter
    {
        void SetRoot(string name);
        void SetSection(string name);
        void SelectSection(string name);
        void BeginSection(string name);
        void SetHeader(string name);
        void WriteHeader(string name);
        void SetRootElement(string name);
        void set_Root(string name);
        void Open(string name);
        void Create(string name);
        bool Indented { set; }
        bool Formatted { set; }
        bool AutoCreate { set; }
        bool Overwrite { set; }
        bool Enabled { set; }
        bool EncryptActive { set; }
        bool flag_Change { set; }
        void Write<T>(string key, T value);
        void WriteValue(string key, string value);
        void SetValue(string key, string value);
        void set_Value(string key, string value);
        int GetEntryCount(string key);
        void Close();
        void Save();
        void Commit();
        void dispose_all();
    }
}
