using System;
using Torvomex.Library;
using System.Reflection;
using System.IO;

namespace Torvomex.Library
{
    /* This class provides a collection of selected firmware files of the same type, initially
     * as specified by the file pattern.  The returned set is an aggragate of the versions
     * of these files.
     * 
     */  
    public class CodeFileSet
    {
        /* Rather than just store the image of the info, it may prove advantageous to provide
         * a list of file names and methods to create the aggragate and such.  There is a
         * separate version class to handle the individual formating...
         */
        private string m_Path;
        private string m_Pattern;
        private string[] m_VersionInfo;
        private string[] m_FileNameList;

        /* General constructor */
        public CodeFileSet()
        {
            m_Path = ".";
            m_Pattern = "*";
        }

        /* Specify a path for the selection.  Note the path is limited to a single folder.
         * Let the caller recursively handle subfolders, if desired.
        */
        public string Path
        {
            set
            { m_Path = value; m_FileNameList = null; }
        }

        /* Specify a file name pattern for selection. Note the file name only is returned.
         * The caller must still specify the path, if not the same as what this object is
         * aggregating from.  However, we don't check! */
        public string Pattern
        {
            set
            { m_Pattern = value; m_FileNameList = null; }
        }

        /* Report aggregated version as a list of strings of filename: version_sequence */
        /* If the list has not been initialised,. read the ddirectory, etc. */
        public string[] VersionInfo
        {
            get
            {
                if (m_FileNameList == null)
                {
                    SelectFiles();
                }

                return m_VersionInfo;
            }
        }

        /* Count of the selected files */
        public int Count
        {
            get
            {
                if (m_FileNameList == null)
                {
                    SelectFiles();
                }

                if (m_FileNameList == null)
                    return 0;

                return m_FileNameList.Length;
            }
        }

        /* This method actually gathers information from the specified folder, i.e.
         * a list of files in the folder that matched the pattern.*/
        private void SelectFiles()
        {
            try
            {
                FileSet files = new FileSet();

                files.SelectFrom(m_Path, m_Pattern);
                m_FileNameList = files.NameList;
                m_VersionInfo = null;

                if (m_FileNameList != null && m_FileNameList.Length > 0)
                {
                    int vCount = 0;
                    m_VersionInfo = new string[m_FileNameList.Length];

                    /* For each file in the list, retrieve the version and form a reference string */
                    foreach (string fName in m_FileNameList)
                    {
                        /* Note that the assembly version must be retrieved
                         * with the use of reflections */
                        try
                        {
                            Assembly SamIS = Assembly.ReflectionOnlyLoadFrom(System.IO.Path.Combine(m_Path, fName));
                            AssemblyName SamVN = SamIS.GetName();
                            Version SamVersion = SamVN.Version;
                            m_VersionInfo[vCount++] = fName + ": " + SamVersion;
                        }
                        /* This is the code for a non-.net assembly - do
                         * nothing much other than to record that this file has
                         * no properly defined version information */
                        catch (BadImageFormatException)
                        {
                            m_VersionInfo[vCount++] = fName + ": No Version";
                        }
                        /* The file could not be loaded for inspection, e.g. it is locked,
                         * unreadable or already loaded from another folder */
                        catch (IOException)
                        {
                            m_VersionInfo[vCount++] = fName + ": No Version";
                        }
                        catch (UnauthorizedAccessException)
                        {
                            m_VersionInfo[vCount++] = fName + ": No Version";
                        }
                    }
                }
            }
            catch (DirectoryNotFoundException )
            {
                m_VersionInfo = null;
            }
        }
    }
}
