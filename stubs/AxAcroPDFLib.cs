// Stand-in for the Acrobat PDF ActiveX control (namespace AxAcroPDFLib), not part of this source: a plain control.
using System.Windows.Forms;

namespace AxAcroPDFLib
{
    public class AxAcroPDF : Control { }
}
