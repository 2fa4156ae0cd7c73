using System.Collections.Generic;

namespace Torvomex.Library.CodeGen
{
    /* The request of the export coder: a RequestBase without the special function */
    public interface ExportRequestBase
    {
        double[] Deliveries { get; set; }

        List<string> injRefList { get; set; }

        string logPath { get; set; }

        char ISACode { get; set; }

        bool useOffsetDelivery { get; set; }

        double machineDeliveryOffset { get; set; }
    }
}
