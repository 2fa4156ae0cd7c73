using System.IO;

namespace Torvomex.Library
{
    /* This utility class form a set of file names, which may also be copied .. */
    public class FileSet
    {
        private string m_SrcPath;
        private string[] m_FullNameList;
        private string[] m_NameList;


        public FileSet()
        {
        }

        public string[] NameList
        {
            get { return m_NameList; }
        }

        public string[] PathNameList
        {
            get { return m_FullNameList; }
        }

        public int Length
        {
            get { return m_FullNameList.Length; }
        }

        /* This method simply picks up a set of file name which may be used in a UI list, or for copying to
         * another folder 
         * 
         **/
        public void SelectFrom( string folder, string pattern )
        {
            m_SrcPath = folder;
            m_FullNameList = Directory.GetFiles(folder,pattern);
            int fCount = m_FullNameList.Length;
            m_NameList = new string[0];

            if (fCount > 0)
            {
                int locn = 0;
                m_NameList = new string[fCount]; 
                foreach (string fName in m_FullNameList)
                {
                    m_NameList[locn++] = Path.GetFileName(fName);
                }
            }
        }

        /* This method copies form the source to the destination */
        public void CopyTo( string folder )
        {
            foreach (string fName in m_NameList)
            {
                File.Copy( Path.Combine(m_SrcPath, fName),
                    Path.Combine(folder,fName), true );
            }
        }

    }
}
