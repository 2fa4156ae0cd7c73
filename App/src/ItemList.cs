using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace App
{
    /// <summary>
    /// A plan file: its steps (made by label through the options table when loaded), the records
    /// added by AddVisitor and the State record. Save and Load write and read all of them.
    /// </summary>
    public class ItemList
    {
        private readonly List<IPlanVisitor> visitors = new List<IPlanVisitor>();

        public ItemList(string fileName, DocumentOptions options)
        {
            FilePath = fileName;
            Options = options;
        }

        public string FilePath { get; set; }
        public DocumentOptions Options { get; }
        public string DocumentType { get; set; }
        public string DocumentVersion { get; set; }
        public string DocumentTitle { get; set; }
        public string RootName { get; set; }
        public string Caption { get; set; }
        public string Reference { get; set; }
        public string Variant { get; set; }
        public string Notes { get; set; }
        public DateTime CreatedAt { get; set; }
        public bool IsNew { get; set; } = true;
        public PlanHeader Header { get; set; } = new PlanHeader();
        public ConversionState State { get; set; }
        public List<StateSnapshot> Entries { get; } = new List<StateSnapshot>();
        public AppSettings Settings => visitors.OfType<AppSettings>().FirstOrDefault();

        public int Count => Entries.Count;
        public int LastIndex => Count - 1;
        public int Upper => LastIndex;
        public ItemList Info => this;
        public ItemList Steps => this;
        public ItemList Range => this;

        /// <summary>
        /// The run and the selection are those of the program's one Context.
        /// </summary>
        public Context Plan => AppState.Current;
        public Context Selection => AppState.Current;

        public StateSnapshot GetItem(int index) => index >= 0 && index < Count ? Entries[index] : null;
        public StateSnapshot GetStep(int index) => GetItem(index);
        public string[] GetNames() => Entries.Select(item => item.Label).ToArray();
        public void AddItem(StateSnapshot item) => Entries.Add(item);
        public void Insert(int index, StateSnapshot item) => Entries.Insert(index, item);

        public bool RemoveAt(int index)
        {
            if (GetItem(index) == null)
            {
                return false;
            }
            Entries.RemoveAt(index);
            return true;
        }

        public bool Move(int from, int to)
        {
            StateSnapshot item = GetItem(from);
            if (item == null || GetItem(to) == null)
            {
                return false;
            }
            Entries.RemoveAt(from);
            Entries.Insert(to, item);
            return true;
        }

        public bool MoveUp(int index) => Move(index, index - 1);
        public bool MoveDown(int index) => Move(index, index + 1);

        public void AddVisitor(IPlanVisitor visitor) => visitors.Add(visitor);
        public void AddChild(IPlanVisitor visitor) => AddVisitor(visitor);

        public bool IsReadable() => Load();

        public bool Save() => SaveReport(FilePath);

        /// <summary>
        /// Writes the plan to fileName; FilePath stays as it is.
        /// </summary>
        public bool SaveReport(string fileName)
        {
            try
            {
                SettingsFile file = new SettingsFile(fileName, FileAccessMode.Write);
                file.SetRoot(RootName ?? DocumentType);
                Header.ItemCount = LastIndex;
                Exchange(file, true);
                for (int i = 0; i < Count; i++)
                {
                    string path = PathUtil.CombineIndexed("Items", "Item", i);
                    file.Write(PathUtil.Combine(path, "Label"), Entries[i].Label);
                    ((ICheckable)Entries[i]).Save(file, path);
                }
                file.Close();
                return true;
            }
            catch (Exception e) when (IsFileFault(e))
            {
                return false;
            }
        }

        /// <summary>
        /// Fails, keeping the list as it was, when the file is missing or of another document type.
        /// </summary>
        public bool Load()
        {
            try
            {
                SettingsFile file = new SettingsFile(FilePath, FileAccessMode.Read);
                if (file.Read<string>("Type") != DocumentType)
                {
                    return false;
                }
                Exchange(file, false);
                Entries.Clear();
                for (int i = 0; i <= Header.ItemCount; i++)
                {
                    string path = PathUtil.CombineIndexed("Items", "Item", i);
                    StateSnapshot item = Options.Create(file.Read<string>(PathUtil.Combine(path, "Label")));
                    ((ICheckable)item).Load(file, path);
                    Entries.Add(item);
                }
                IsNew = false;
                return true;
            }
            catch (Exception e) when (IsFileFault(e))
            {
                return false;
            }
        }

        /// <summary>
        /// Writes (write) or reads the header values, the records and the State record.
        /// </summary>
        private void Exchange(SettingsFile file, bool write)
        {
            Field(file, write, "Type", DocumentType);
            DocumentVersion = Field(file, write, "Version", DocumentVersion);
            DocumentTitle = Field(file, write, "Title", DocumentTitle);
            Caption = Field(file, write, "Caption", Caption);
            Reference = Field(file, write, "Reference", Reference);
            Variant = Field(file, write, "Variant", Variant);
            Notes = Field(file, write, "Notes", Notes);
            CreatedAt = Field(file, write, "CreatedAt", CreatedAt);
            Header.Title = Field(file, write, "Header/Title", Header.Title);
            Header.Code = Field(file, write, "Header/Code", Header.Code);
            Header.ItemCount = Field(file, write, "Header/ItemCount", Header.ItemCount);
            foreach (ICheckable record in visitors.OfType<ICheckable>().Append(State as ICheckable).Where(record => record != null))
            {
                if (write)
                {
                    record.Save(file, record.GetType().Name);
                }
                else
                {
                    record.Load(file, record.GetType().Name);
                }
            }
        }

        /// <summary>
        /// What the file access can throw: a missing, locked or unreadable file, a bad path, a
        /// file that is no XML. Anything else (a hidden value's stop among them) goes on.
        /// </summary>
        private static bool IsFileFault(Exception e) =>
            e is IOException || e is UnauthorizedAccessException || e is ArgumentException || e is NotSupportedException
            || e is System.Security.SecurityException || e is System.Xml.XmlException;

        private static T Field<T>(SettingsFile file, bool write, string key, T value)
        {
            if (write)
            {
                file.Write(key, value);
                return value;
            }
            return file.Read<T>(key);
        }

        public sealed class PlanHeader
        {
            public string Title { get; set; }
            public string Code { get; set; }
            /// <summary>The index of the last step, as the plan was saved or loaded.</summary>
            public int ItemCount { get; set; }
        }
    }
}
