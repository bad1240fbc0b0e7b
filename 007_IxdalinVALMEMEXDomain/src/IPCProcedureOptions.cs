/*
 * Converts IPCProcedureTypes between display text from GlobalizedResourceManager and configuration
 * tokens held in private constants. The switch tables handle two values, VDS2465s2 and
 * VdS2465s2_ST_BT. Every other value is written as the VDS token, and every unknown token reads
 * back as VDS2465s2. The instance methods implement IEnumConverter by delegation, and
 * IPCProcedureConverter links this class to the drop-down converter.
 */
using System;
using System.Windows.Forms;

namespace Ixdalin.VALMEMEX.Domain
{
    public class IPCProcedureOptions : IEnumConverter
    {
        /// <summary>
        /// Casing differs between tokens, as in "VDS2465s2" versus "VdS2465s2_ST-BT", and matching
        /// is case-sensitive, so each token must be copied exactly. The ST-BT token uses a hyphen
        /// where the enum member name has an underscore.
        /// </summary>
        private const string VDS = "VDS2465s2";
        private const string ST_BT = "VdS2465s2_ST-BT";
        private const string ENGRADE3 = "ENGrade3";
        private const string NOVDS = "NonStdVdS2465s2";
        public string ToString(Enum value)
        {
            return IPCProcedureOptions.ConvertToString((IPCProcedureTypes)value);
        }

        public Enum FromString(string value)
        {
            return (Enum)IPCProcedureOptions.ConvertFromString(value);
        }

        public Type GetConvertingType()
        {
            return typeof(IPCProcedureTypes);
        }

        public static string ConvertToString(IPCProcedureTypes value)
        {
            return GlobalizedResourceManager.GetEnumString(value);
        }
        public static IPCProcedureTypes ConvertFromString(string value)
        {
            // VDS2465s2 is passed as the fallback argument for display text that does not match.
            return (IPCProcedureTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(IPCProcedureOptions), IPCProcedureTypes.VDS2465s2);
        }

        /// <summary>
        /// For example, VdS2465s2_ST_BT is written as "VdS2465s2_ST-BT", while any value without
        /// its own case is written as "VDS2465s2".
        /// </summary>
        public static string ConvertToConfigString(IPCProcedureTypes value)
        {

            switch (value)
            {
                case IPCProcedureTypes.VDS2465s2:
                    return VDS;
                case IPCProcedureTypes.VdS2465s2_ST_BT:
                    return ST_BT;
                default:
                    return VDS;
            }

        }

        /// <summary>
        /// A lower-case "vds2465s2", an empty string or null does not match any case label and
        /// returns VDS2465s2.
        /// </summary>
        public static IPCProcedureTypes ConvertFromConfigString(string value)
        {
            switch (value)
            {
                case VDS:
                    return IPCProcedureTypes.VDS2465s2;
                case ST_BT:
                    return IPCProcedureTypes.VdS2465s2_ST_BT;               
                default:
                    return IPCProcedureTypes.VDS2465s2;
            }
           
        }

       
    }

    internal class IPCProcedureConverter : DropDownConverter
    {
        public override Type ConverterType
        {
            get
            {
                return typeof(IPCProcedureOptions);
            }

        }

       
    }
}
