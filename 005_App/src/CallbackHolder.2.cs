using System.Windows.Forms;
using System.Data.OleDb;
using System.Xml.Serialization;

using HClsGenFn;
using HProgInfo;
using HFnSpKeys;
using HDiagnostics;
using HBrdACB3;
using Environ = HEnviron.HEn;
using static HClsGenFn.HClsGenFn_cl;
using static BoschCode.ProdPara_Cl;

namespace App
{
public sealed partial class CallbackHolder : BaseForm
{
    /// <summary>
    /// Takes no arguments, so Invoke can run it with no argument array.
    /// </summary>
    private delegate void Callback();
}
}
