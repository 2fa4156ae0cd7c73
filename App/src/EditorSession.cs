/*
 * A SessionState2 variant that changes only its Label, which it reads from StringTable entry
 * 63923.
 */
using System.Text;

using System.Windows.Forms;
using System.Drawing.Printing;

namespace App
{
    public sealed class EditorSession : SessionState2
    {

        #region 抽象プロパティ
        public override string Label
        {
            get
            {
                return StringTable.GetString( 63923 );
            }
        }
        #endregion
    }
}
