// Stand-in for the vendor's XML data file API (HXmlDatRw: ConfigFile, ValidatingConfigFile, IConfigWriter,
// TagPath) and error text helper (HDiagnostics: ErrWarn) that App.Messages calls (not part of this source).
// Keys are XPath-like tag paths below the root element, e.g. "Orders/Order[2]/State".
using System;
using System.Globalization;
using System.Xml;

namespace HXmlDatRw
{
    public enum ConfigOptions
    {
        Open_Rd
    }

    public interface IConfigWriter
    {
        void SetValue(string key, string value);

        void Save();
    }

    public class ConfigFile : IConfigWriter
    {
        private readonly XmlDocument document = new XmlDocument();

        private readonly string fileName;

        public ConfigFile(string fileName)
        {
            this.fileName = fileName;
            document.Load(fileName);
        }

        protected ConfigFile(string fileName, XmlReaderSettings settings)
        {
            this.fileName = fileName;
            using (XmlReader reader = XmlReader.Create(fileName, settings))
            {
                document.Load(reader);
            }
        }

        public T GetValue<T>(string key)
        {
            XmlNode node = document.DocumentElement.SelectSingleNode(key);
            return node == null ? default(T) : (T)Convert.ChangeType(node.InnerText, typeof(T), CultureInfo.InvariantCulture);
        }

        public void SetValue(string key, string value)
        {
            XmlNode node = document.DocumentElement;
            foreach (string name in key.Split('/'))
            {
                node = node.SelectSingleNode(name) ?? node.AppendChild(document.CreateElement(name));
            }
            node.InnerText = value;
        }

        public void Save()
        {
            document.Save(fileName);
        }
    }

    /// <summary>Opens the file for reading through a reader that validates it against its inline or referenced schema.</summary>
    public class ValidatingConfigFile : ConfigFile
    {
        public ValidatingConfigFile(string fileName, ConfigOptions options)
            : base(fileName, new XmlReaderSettings
            {
                ValidationType = ValidationType.Schema,
                ValidationFlags = System.Xml.Schema.XmlSchemaValidationFlags.ProcessInlineSchema | System.Xml.Schema.XmlSchemaValidationFlags.ProcessSchemaLocation
            })
        {
        }
    }

    public static class TagPath
    {
        public static string Join(string path, string name)
        {
            return path + "/" + name;
        }

        public static string Child(string path, string name) => Join(path, name);

        public static string Indexed(string name, int index)
        {
            return name + "[" + index + "]";
        }
    }
}

namespace HDiagnostics
{
    public static class ErrWarn
    {
        public static string ExpSimpleStr(Exception e)
        {
            return e.GetType().Name + ": " + e.Message;
        }
    }
}
