// The blocks of a CALDELIO diagnostic answer: each block names its structure type and carries the
// structure (a value, a complex value, a function or an auto-detection element).
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Ixdalin.MAP.Communication.Common
{
    public class DiagnosticBlock
    {
        public CaldelioDiagnosticStructureTypes StructureType { get; set; }
        [JsonProperty(TypeNameHandling = TypeNameHandling.Auto)]
        public object Structure { get; set; }
    }

    public class DiagnosticBlockCollection : List<DiagnosticBlock>
    {
    }

    public class DiagnosticValue
    {
        public CaldelioDiagnosticValueID ValueID { get; set; }
        public string ValueString { get; set; }
        public CaldelioDiagnosticValueUnitTypes Unit { get; set; }
        public string ConvertedUnit { get; set; }
    }

    public class DiagnosticComplexValue
    {
        public CaldelioDiagnosticValueID ComplexValueID { get; set; }
        /// <summary>The blocks the complex value is made of, each shown under it.</summary>
        public List<DiagnosticBlock> Values { get; set; } = new List<DiagnosticBlock>();
    }

    public class DiagnosticFunction
    {
        public CaldelioDiagnosticFunctionID FunctionID { get; set; }
    }

    public class DiagnosticAutoDetectionElementClassic
    {
        public CaldelioDiagnosticDeviceTypes DeviceType { get; set; }
        public int ElementRequiredCurrent { get; set; }
        public byte PreviousCommunicationAddress { get; set; }
    }
}
