using System;
using System.Reflection;

namespace Torvomex.Library
{
/* There is only a formatting function needed here.  The version incrementation is included right
 * back in the Common Community Libraries Version */
    public class CoreVersion
    {
        private System.Version m_vID;

        public CoreVersion()
        {
            Assembly vID = Assembly.GetExecutingAssembly();
            m_vID = vID.GetName().Version;
        }

        public override string ToString()
        {
            return ProgVersion.ToStandardFormat(m_vID);
        }

        public string ToStringTorvomex()
        {
            return ProgVersion.ToTorvomexFormat(m_vID);
        }
    }
}
