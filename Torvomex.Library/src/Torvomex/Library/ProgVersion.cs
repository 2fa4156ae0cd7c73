using System;
using System.Reflection;

namespace Torvomex.Library
{
    /*  Get and display overall programme version information
     *  
     *   This reflects the information contained in the AssemblyInfo.cs file
     *   
     */
    public class ProgVersion
    {
        private Version m_vID;
        private string m_ExeName;

        /* Constructor retrieves the version and name of the entry assembly */
        public ProgVersion()
        {
            Assembly SamAssy = Assembly.GetEntryAssembly();
            m_vID = SamAssy.GetName().Version;
            m_ExeName = SamAssy.GetName().Name;
        }

        /* Produces the version string in Torvomex format */
        public override string ToString()
        {
            return ToTorvomexFormat(m_vID);
        }

        /* Produces a version string in stndard format */
        public string ToStringStandard()
        {
            return ToStandardFormat(m_vID);
        }

        public string ExeName { get { return m_ExeName; } }

        public static string ToTorvomexFormat(System.Version vID)
        {
            string sID = "v" + vID.Major.ToString() + '.' + vID.Minor.ToString("#00");
            if (vID.Revision > 200 && vID.Revision <= 299)
            {
                sID = sID + "rc" + (vID.Revision - 200).ToString();
            }
            else if (vID.Revision > 100 && vID.Revision <= 199)
            {
                sID = sID + 'b' + (vID.Revision - 100).ToString();
            }
            else if (vID.Revision > 0 && vID.Revision <= 99)
            {
                sID = sID + 'p' + vID.Revision.ToString();
            };

            return sID;
        }

        public static string ToStandardFormat(System.Version vID)
        {
            return ("v" + vID.Major.ToString() + '.' + vID.Minor.ToString() + '.' +
                vID.Build.ToString() + '.' + vID.Revision.ToString());
        }
    }
}
