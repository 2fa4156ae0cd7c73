using System;
using System.IO;

namespace Torvomex.Library
{
    /// <summary>
    /// Sets up a set of stylesheets (xsl files)
    /// </summary>
    public class StyleSheetSet
    {
        public StyleSheetSet() { }

        /// <summary>
        /// Copy a set of stylesheet files for the selected language to the specified directory
        /// </summary>
        /// <param name="rootPath">Directory to set language stylesheets in</param>
        /// <param name="langName">Stylesheet subdirectory to save</param>
        /// <returns>True if any stylesheets were copied</returns>
        public static bool ToLanguage(string rootPath, string langName)
        {
            bool result = false;
            string LangPath = Path.Combine(rootPath, langName);
            try
            {
                if (Directory.Exists(LangPath))
                {
                    string[] files = Directory.GetFiles(LangPath, @"*.xsl");
                    if (files.Length > 0)
                    {
                        foreach (string name in files)
                        {
                            string fileName = Path.GetFileName(name);
                            // Overwrite is true, so switching language replaces the previous
                            // language's stylesheets. A failure part way leaves the earlier files
                            // already copied.
                            File.Copy(name, Path.Combine(rootPath, fileName), true);
                        }
                        result = true;
                    }
                }
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }
    }
}
