// Stand-in for Crystal Reports (CrystalDecisions.Shared), which no registry serves: the option, parameter
// value and request types the program passes to a report. Plain data holders.
using System;
using System.Collections.Generic;

namespace CrystalDecisions.Shared
{
    public enum ExportFormatType { NoFormat, PortableDocFormat, Excel, WordForWindows, RichText }

    public enum ExportDestinationType { NoDestination, DiskFile }

    public enum ReportObjectKind { TextObject, FieldObject, FieldHeadingObject }

    /// <summary>Where and in which format ReportDocument.Export writes the report.</summary>
    public class ExportOptions
    {
        public ExportFormatType ExportFormatType { get; set; }
        public ExportDestinationType ExportDestinationType { get; set; }
        public object ExportDestinationOptions { get; set; }
    }

    public class DiskFileDestinationOptions
    {
        public string DiskFileName { get; set; }
    }

    public interface IParameterField
    {
        string Name { get; }
    }

    public class ParameterValue
    {
    }

    public class ParameterDiscreteValue : ParameterValue
    {
        public object Value { get; set; }
    }

    public class ParameterValues : List<ParameterValue>
    {
    }

    /// <summary>The request a cached report is made for.</summary>
    public class RequestContext
    {
    }
}
