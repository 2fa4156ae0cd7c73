using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace App
{
    /// <summary>
    /// One XML settings file. A key is a path of element names below the root, joined by '/' or
    /// '\'. Read mode loads the file; write mode starts from the file as it is (an empty document
    /// when there is none or it does not load) so that Close writes back what other stores keep in
    /// it. Each store's save writes a section of its own: SetRoot makes it anew, first below the root.
    /// A reader looks a key up below the root, then in each section in turn, until FindSection
    /// settles on one. Values are text in the current culture: Read uses T's static Parse(string)
    /// when T has one, Write uses the value's Serialize() when it has one.
    /// </summary>
    public class SettingsFile : IConfigReader, ISettingsWriter, IRequestReader
    {
        private readonly string path;
        private readonly XDocument document;
        private bool indented;
        private XElement section;

        public SettingsFile(string path, FileAccessMode mode)
        {
            this.path = path;
            document = mode == FileAccessMode.Read ? XDocument.Load(path) : Existing(path);
        }

        private static XDocument Existing(string path)
        {
            try
            {
                return XDocument.Load(path);
            }
            catch (Exception e) when (e is IOException || e is XmlException)
            {
                return new XDocument(new XElement("Settings"));
            }
        }

        public void SetRoot(string name)
        {
            XName sectionName = XmlConvert.EncodeLocalName(name);
            document.Root.Elements(sectionName).Remove();
            document.Root.AddFirst(section = new XElement(sectionName));
        }
        public void SetSection(string name) => SetRoot(name);
        public void SelectSection(string name) => SetRoot(name);
        public void BeginSection(string name) => SetRoot(name);
        public void SetHeader(string name) => SetRoot(name);
        public void WriteHeader(string name) => SetRoot(name);
        public void SetRootElement(string name) => SetRoot(name);
        public void set_Root(string name) => SetRoot(name);
        public void Open(string name) => SetRoot(name);
        public void Create(string name) => SetRoot(name);

        public bool Indented { set => indented = value; }
        public bool Formatted { set => indented = value; }
        public bool AutoCreate { set => indented = value; }
        public bool Overwrite { set => indented = value; }
        public bool Enabled { set => indented = value; }
        public bool EncryptActive { set => indented = value; }
        public bool flag_Change { set => indented = value; }

        private IEnumerable<XElement> Sections => new[] { document.Root }.Concat(document.Root.Elements());

        /// <summary>
        /// Settles the reader on the first section (the root counts as one) for which found holds.
        /// </summary>
        public bool FindSection(Func<bool> found)
        {
            foreach (XElement candidate in Sections)
            {
                section = candidate;
                if (found())
                {
                    return true;
                }
            }
            section = null;
            return false;
        }

        private XElement Find(string key, bool create)
        {
            return section == null && !create ? Sections.Select(start => Find(start, key, false)).FirstOrDefault(element => element != null) : Find(section ?? document.Root, key, create);
        }

        private static XElement Find(XElement element, string key, bool create)
        {
            foreach (string part in key.Split(new[] { '/', '\\' }, StringSplitOptions.RemoveEmptyEntries))
            {
                XName name = XmlConvert.EncodeLocalName(part);
                XElement child = element.Element(name);
                if (child == null && create)
                {
                    element.Add(child = new XElement(name));
                }
                if ((element = child) == null)
                {
                    return null;
                }
            }
            return element;
        }

        public T Read<T>(string key, T fallback)
        {
            XElement element = Find(key, false);
            if (element == null)
            {
                return fallback;
            }
            var parse = typeof(T).GetMethod("Parse", new[] { typeof(string) });
            return parse != null ? (T)parse.Invoke(null, new object[] { element.Value }) : (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFromString(element.Value);
        }
        public T Read<T>(string key) => Read(key, default(T));
        public T ReadValue<T>(string key, T fallback) => Read(key, fallback);
        public T GetValue<T>(string key, T fallback) => Read(key, fallback);
        public T get_Value<T>(string key, T fallback) => Read(key, fallback);

        public void Write<T>(string key, T value) => Find(key, true).Value = value?.GetType().GetMethod("Serialize", Type.EmptyTypes)?.Invoke(value, null) as string ?? Convert.ToString(value);
        public void WriteValue(string key, string value) => Write(key, value);
        public void SetValue(string key, string value) => Write(key, value);
        public void set_Value(string key, string value) => Write(key, value);

        public int GetEntryCount(string key)
        {
            XElement element = Find(key, false);
            return element == null ? 0 : element.Parent.Elements(element.Name).Count();
        }

        public void Close() => document.Save(path, indented ? SaveOptions.None : SaveOptions.DisableFormatting);
        public void Save() => Close();
        public void Commit() => Close();
        public void dispose_all() => Close();
    }
}
