using System.Collections.Generic;

namespace Torvomex.Library.CodeGen
{
    /* What a coder is asked to code: the measured deliveries of each station and the injectors */
    public interface RequestBase
    {
        double[] Deliveries { get; set; }

        List<string> injRefList { get; set; }

        string logPath { get; set; }

        char ISACode { get; set; }

        bool useOffsetDelivery { get; set; }

        double machineDeliveryOffset { get; set; }

        specialFuncEnums specialFunction { get; set; }
    }
}
