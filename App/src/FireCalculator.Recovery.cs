using System.Text;

namespace App
{
    internal sealed partial class FireCalculator
    {
        /// <summary>
        /// Recovery of a failed calculation: its tuning values are not in the source, so the
        /// library is asked once more with the same parameters.
        /// </summary>
        private int RecoverCalculation(ref FireCalculator.CalcParameters parameters, StringBuilder message, ref int code)
        {
            message.Clear();
            code = FireCalculator.CalcPhase3(ref parameters, message);
            return code;
        }
    }
}
