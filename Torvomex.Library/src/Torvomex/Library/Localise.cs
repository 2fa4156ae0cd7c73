/*
 * Loads XML string tables for a chosen language, plus an English fallback, and uses them to turn
 * "@"-prefixed IDs into translated text, either for single strings or for every control in a
 * WinForms tree. Initialise must run first. It sets the language folder that every later file read
 * uses, fills both tables, reads the language's display name, English name and culture from the
 * StringTable element, and creates the control-ID memory. Translate(Control) remembers each
 * control's original ID, so a form can be translated again after a language change or returned to
 * its IDs by Restore. LanguageList scans the folder for language files, and IDforLanguage maps a
 * display name back to a file name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace Torvomex.Library
{
    public static class Localise
    {
        private static string m_DefaultLanguage;
        private static string m_DefaultLangName;
        private static string m_DefaultCulture;

        private static string m_LangFileType;
        private static string m_TextSection;
        private static string m_IdItem;

        /// <summary>
        /// Keys have the form "section::id", as built by LoadTable. The local table holds the
        /// selected language and the default table holds the English fallback.
        /// </summary>
        private static Dictionary<string, string> stringTableLocal;
        private static Dictionary<string, string> stringTableDefault;

        private static string m_LangID;
        private static string m_LangName;
        private static string m_langEnglishName;
        private static string m_CultureID;
        private static string m_LangFilePath;

        /// <summary>
        /// Get the current Language ID
        /// </summary>
        public static string LangID { get { return m_LangID; } }

        /// <summary>
        /// Get the current Language name
        /// </summary>
        public static string LanguageName { get { return m_LangName; } }

        /// <summary>
        /// Get the current Language name in English
        /// </summary>
        public static string LanguageEnglishName { get { return m_langEnglishName; } }

        /// <summary>
        /// Get the current Culture ID
        /// </summary>
        public static string CultureID { get { return m_CultureID; } }

        /// <summary>
        /// Initialise from a language file path and language ID (or file name)
        /// </summary>
        /// <param name="LangPath">Path to the directory containing the language files</param>
        /// <param name="LangID">Filename (minus the file extension XML) of the language file to use</param>
        public static void Initialise(string LangPath, string LangID)
        {
            // The saved path is reused by GetLanguageName, GetCultureName, GetLanguageEnglishName
            // and LanguageList, so those only work after this call.
            m_LangFilePath = LangPath;  // Save the language path
            m_LangID = LangID;
            stringTableLocal = new Dictionary<string, string>();
            // When the selected language is already English, both tables are the same dictionary,
            // so the fallback lookup in Translate searches the same entries again.
            stringTableDefault = stringTableLocal;
            // For example, LangPath "Lang" and LangID "FR" give "Lang\FR.xml". ChangeExtension
            // also replaces any extension already on the ID.
            string file = Path.ChangeExtension(Path.Combine(m_LangFilePath, m_LangID), ".xml");
            LoadTable(file, stringTableLocal);
            // EN.xml is tried first and en-GB.xml only if EN.xml is missing. If neither exists,
            // the default table stays empty and missing IDs come back untranslated.
            if (m_LangID != "EN" && m_LangID != "en-GB")
            {
                stringTableDefault = new Dictionary<string, string>();
                file = Path.ChangeExtension(Path.Combine(m_LangFilePath, "EN"), ".xml");
                if (new FileInfo(file).Exists)
                {
                    LoadTable(file, stringTableDefault);
                }
                else
                {
                    file = Path.ChangeExtension(Path.Combine(m_LangFilePath, "en-GB"), ".xml");
                    if (new FileInfo(file).Exists)
                    {
                        LoadTable(file, stringTableDefault);
                    }
                }
            }
            m_LangName = GetLanguageName(m_LangID);
            m_CultureID = GetCultureName(m_LangID);
            m_langEnglishName = GetLanguageEnglishName(m_LangID);
            // The control-ID map is created only once, so originals recorded under an earlier
            // language survive re-initialisation. This is what lets Translate(Control)
            // re-translate controls whose text is no longer an ID.
            if (m_FixedIdSet == null)
            {
                m_FixedIdSet = new Dictionary<Control, string>();
            }
        }

        /// <summary>
        /// Get the translation for a specified ID 
        /// </summary>
        /// <param name="ItemID">ID String for a translatable item</param>
        /// <returns>Language Specified ID Translation</returns>
        public static string Translate(string ItemID)
        {
            string result = ItemID;
            // Only IDs starting with "@" are looked up, and only in the "__Main__" section. For
            // example, "@Save" becomes the key "__Main__::@Save". Any other text, or a key found
            // in neither table, is returned unchanged.
            if (stringTableLocal != null && ItemID.StartsWith("@"))
            {
                string key = @"__Main__::" + ItemID;
                if (stringTableLocal.ContainsKey(key))
                {
                    result = stringTableLocal[key].Trim();
                }
                else if (stringTableDefault.ContainsKey(key))
                {
                    result = stringTableDefault[key].Trim();
                }
            }
            return result;
        }

        /// <summary>
        /// Get the default language translation for a specified ID
        /// </summary>
        /// <param name="ItemID">ID String for a translatable item</param>
        /// <returns>Default Language ID Translation</returns>
        public static string TranslateToDefault(string ItemID)
        {
            string result = ItemID;
            // Skips the local table and reads only the English fallback. Before Initialise the
            // table is null, so the ID comes back as given.
            if (stringTableDefault != null && ItemID.StartsWith("@"))
            {
                string key = @"__Main__::" + ItemID;
                if (stringTableDefault.ContainsKey(key))
                {
                    result = stringTableDefault[key].Trim();
                }
            }
            return result;
        }

        /// <summary>
        /// Translate all controls on a Parent Control
        /// </summary>
        /// <param name="parent">Control with sub controls to translate</param>
        public static void Translate(Control parent)
        {
            // The string table is null until Initialise runs, so this guard also keeps the later
            // m_FixedIdSet lookups from running before that map exists.
            if (stringTableLocal != null)
            {
                foreach (Control child in GetChildControls(parent, null))
                {
                    try
                    {
                        // The first time a control shows an ID, the ID is recorded. Later passes
                        // find translated text instead, so they re-translate from the recorded ID.
                        // This lets the same form be translated again after Initialise switches
                        // language.
                        if (child.Text.StartsWith(@"@"))
                        {
                            if (!m_FixedIdSet.ContainsKey(child)) // Applies to multi-culture editing
                            {
                                m_FixedIdSet.Add(child, child.Text);
                            }
                            child.Text = Translate(child.Text);
                        }
                        else if (m_FixedIdSet.ContainsKey(child)) //Applied after multi-culture editing comlete
                        {
                            string temp = m_FixedIdSet[child].Trim();
                            child.Text = Translate(temp);
                        }
                    }
                    catch (NotSupportedException)
                    {
                    }
                }
                try
                {
                    // The parent's own text is translated but not recorded in m_FixedIdSet, so
                    // Restore leaves the parent unchanged.
                    parent.Text = Localise.Translate(parent.Text);
                }
                catch (NotSupportedException)
                {
                }
            }
        }

        /// <summary>
        /// Restore the original language items
        /// </summary>
        /// <param name="parent">Control with sub controls to restore</param>
        public static void Restore(Control parent)
        {
            // Each restored control is removed from the map, so the next Translate records its ID
            // again from the restored text.
            if (m_FixedIdSet != null)
            {
                // Restore the controls that were originally IDs
                foreach (Control child in GetChildControls(parent, null))
                {
                    if (m_FixedIdSet.ContainsKey(child))
                    {
                        child.Text = m_FixedIdSet[child].Trim();
                        m_FixedIdSet.Remove(child);
                    }
                }
            }
        }
        #region Utility Functions
        /// <summary>
        /// Expects section elements with a name attribute. Each holds string elements with an id
        /// attribute, a text child and an optional comment child. Each text is stored under
        /// "section::id", and a repeated key keeps the last value read.
        /// </summary>
        private static void LoadTable(string LanguageFile, Dictionary<string, string> table)
        {
            try
            {
                using (XmlReader r = XmlReader.Create(LanguageFile))
                {
                    r.ReadToDescendant(@"section");
                    do
                    {
                        r.MoveToAttribute(@"name");
                        string sectionName = r.ReadContentAsString();
                        r.MoveToElement();

                        r.ReadToDescendant(@"string");
                        do
                        {
                            r.MoveToAttribute(@"id");
                            string id = r.ReadContentAsString();
                            r.MoveToElement();

                            r.ReadToDescendant(@"text");
                            string s = r.ReadElementContentAsString();
                            if (r.ReadToNextSibling(@"comment"))
                            {
                                r.ReadElementContentAsString();
                            }
                            // Closes the current string element after its text and optional
                            // comment have been read, leaving the reader ready for
                            // ReadToNextSibling to find the next string.
                            r.ReadEndElement();

                            id = sectionName + @"::" + id;
                            table[id] = s;
                        }
                        while (r.ReadToNextSibling(@"string"));
                        r.ReadEndElement();
                    }
                    while (r.ReadToNextSibling("section"));
                }
            }
            catch (XmlException e)
            {
                // Malformed XML is reported as an ApplicationException naming the file. Any other
                // failure, such as a missing file, becomes an IOException.
                throw new ApplicationException(string.Format(
                  "The file {0} is invalid.\n {1}", LanguageFile, e.Message));
            }
            catch
            {
                throw new IOException(string.Format(
                  "Cannot open file {0}.", LanguageFile));
            }
        }

        /// <summary>
        /// Walks the tree depth first, listing each control before its own descendants. With a null
        /// type every control is included, which is how every caller in this class uses it.
        /// </summary>
        private static Control[] GetChildControls(Control ctrl, Type ctrlType)
        {
            System.Collections.ArrayList children = new System.Collections.ArrayList();
            foreach (Control child in ctrl.Controls)
            {
                // add a control to the list?
                if (ctrlType == null || ctrlType.IsAssignableFrom(child.GetType()))
                {
                    children.Add(child);
                }
                // recurse through any child controls
                children.AddRange(GetChildControls(child, ctrlType));
            }
            return (Control[])children.ToArray(typeof(Control));
        }

        /// <summary>
        /// Opens the language file and reads the Language attribute of its first StringTable
        /// element. On any failure the result stays "English". GetLanguageEnglishName and
        /// GetCultureName follow the same pattern with other attributes and defaults.
        /// </summary>
        private static string GetLanguageName(string ID)
        {
            string sLangName = @"English";
            string PathandFile = Path.ChangeExtension(Path.Combine(m_LangFilePath, ID), @".xml");
            try
            {
                XmlReaderSettings rsettings = new XmlReaderSettings();
                rsettings.IgnoreComments = true;
                using (XmlReader r = XmlReader.Create(PathandFile, rsettings))
                {
                    r.ReadToDescendant("StringTable");
                    r.MoveToAttribute(@"Language");
                    sLangName = r.ReadContentAsString();
                    r.Close();
                }
            }
            catch
            { } // Assume English
            return sLangName;
        }

        private static string GetLanguageEnglishName(string ID)
        {
            string sLangName = @"English";
            string PathandFile = Path.ChangeExtension(Path.Combine(m_LangFilePath, ID), @".xml");
            try
            {
                XmlReaderSettings rsettings = new XmlReaderSettings();
                rsettings.IgnoreComments = true;
                using (XmlReader r = XmlReader.Create(PathandFile, rsettings))
                {
                    r.ReadToDescendant("StringTable");
                    r.MoveToAttribute(@"EnglishName");
                    sLangName = r.ReadContentAsString();
                    r.Close();
                }
            }
            catch
            { } // Assume English
            return sLangName;
        }

        private static string GetCultureName(string ID)
        {
            string sCultureName = @"en-GB";
            string PathandFile = Path.ChangeExtension(Path.Combine(m_LangFilePath, ID), @".xml");
            try
            {
                XmlReaderSettings rsettings = new XmlReaderSettings();
                rsettings.IgnoreComments = true;
                using (XmlReader r = XmlReader.Create(PathandFile, rsettings))
                {
                    r.ReadToDescendant("StringTable");
                    r.MoveToAttribute(@"Culture");
                    sCultureName = r.ReadContentAsString();
                    r.Close();
                }
            }
            catch
            { } // Assume English
            return sCultureName;
        }

        /// <summary>
        /// Maps each display name to its file name without the extension. LanguageList rebuilds it,
        /// and IDforLanguage reads it.
        /// </summary>
        private static Dictionary<string, string> LanguageNameSet;
        public static string[] LanguageList()
        {
            LanguageNameSet = new Dictionary<string, string>();

            DirectoryInfo dirInfo = new DirectoryInfo(m_LangFilePath);
            foreach (FileInfo file in dirInfo.GetFiles(@"*.xml"))
            {
                try
                {
                    // Removes the four characters of ".xml", so "FR.xml" gives "FR".
                    string FileName = file.Name.Substring(0, file.Name.Length - 4);
                    string LangName = GetLanguageName(FileName);
                    if (LangName.Length > 0)
                    {
                        // A file whose header cannot be read still gets "English" from
                        // GetLanguageName. When two files share a display name, the later file
                        // replaces the earlier one.
                        LanguageNameSet[LangName] = FileName;
                    }
                }
                catch
                {
                }
            }
            string[] result = new string[LanguageNameSet.Count];
            int i = 0;
            foreach (string name in LanguageNameSet.Keys)
            {
                result[i++] = name;
            }
            return result;
        }

        public static string IDforLanguage(string name)
        {
            string result = "EN";
            // Builds the map on first use, which needs Initialise to have set the folder path.
            if (LanguageNameSet == null)
            {
                LanguageList();
            }
            // Returns "EN" only when no language files were found. Otherwise the name must be a
            // key in the map, or the Dictionary indexer throws KeyNotFoundException.
            if (LanguageNameSet.Count > 0)
            {
                result = LanguageNameSet[name];
            }
            return result;
        }

        /// <summary>
        /// Maps each control to the "@" ID text it showed before its first translation.
        /// Translate(Control) adds entries and Restore removes them.
        /// </summary>
        private static Dictionary<Control, string> m_FixedIdSet;
        #endregion

    }
}
