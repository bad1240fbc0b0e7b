using System;
using System.ComponentModel;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// This class maps the type AgencyStandardTypes from VALMEMEX 1.23 to strings.
    /// Theses enum values are stored in resource strings, and this class gets the strings from the DLR Resource Manager.
    /// </summary>
    public class AgencyStandardOptions : IEnumConverter
    {
        #region FIELDS
		/// <summary>
		/// Suggested VDS 2465 - S2 enum string for converting to and from the Resource Manager.
		/// </summary>
		const string VDS = "VDS2465s2";

		/// <summary>
		/// EN Grade 3 enum string for converting to and from the Resource Manager.
		/// </summary>
		const string ENGRADE3 = "ENGrade3";

	    /// <summary>
	    /// AFNOR   enum string for converting to and from the Resource Manager.
	    /// </summary>
	    const string AFNOR = "AFNOR";

	    /// <summary>
	    /// INCERT   enum string for converting to and from the Resource Manager.
	    /// </summary>
	    const string INCERT = "INCERT";

	    /// <summary>
	    /// VdSSecureIP   enum string for converting to and from the Resource Manager.
	    /// </summary>
	    const string VDSSECUREIP = "VdS-SecurIP";
    #endregion

        /// <summary>
        /// A means to call the convertToString static.
        /// </summary>
        /// <param name="value">the enum to convert tot string</param>
        /// <returns>the string value of the enum</returns>
        public string ToString(Enum value)
        {
            // Throws InvalidCastException if value is not an AgencyStandardTypes.
            return ConvertToString((AgencyStandardTypes)value);
        }

        /// <summary>
        /// A means to call the convertFromString static.
        /// </summary>
        /// <param name="value">the value to convert from</param>
        /// <returns>a enum representation of an AgencyStandardTypes</returns>
        public Enum FromString(string value)
        {
            return ConvertFromString(value);
        }

        /// <summary>
        /// A means to get the converting type to ensure proper conversion
        /// </summary>
        /// <returns>the converting type</returns>
        public Type GetConvertingType()
        {
            return typeof(AgencyStandardTypes);
        }

        /// <summary>
        /// Converts from an AgencyStandardType to the string type used in list boxes etc.
        /// </summary>
        /// <param name="value">The AgencyStandardType to convert</param>
        /// <returns>the convert enum</returns>
        public static string ConvertToString(AgencyStandardTypes value)
        {
            return GlobalizedResourceManager.GetEnumString(value);
        }

        /// <summary>
        /// Converts a strings to and AgencyStandardType.
        /// </summary>
        /// <param name="value">the string to convert</param>
        /// <returns>the converted enum</returns>
        public static AgencyStandardTypes ConvertFromString(string value)
        {
            // VDS2465s2 is the fallback passed for text that does not match.
            return (AgencyStandardTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(AgencyStandardOptions), AgencyStandardTypes.VDS2465s2);
        }

	    /// <summary>
	    /// Converts to the config string.
	    /// </summary>
	    /// <param name="value">The value.</param>
	    /// <returns></returns>
	    public static string ConvertToConfigString(AgencyStandardTypes value)
	    {
		    // Unlisted values are written as VDS, so a newly added enum member needs a case here
		    // and in ConvertFromConfigString.
		    switch (value)
		    {
			    case AgencyStandardTypes.VDS2465s2:
				    return VDS;
			    case AgencyStandardTypes.ENGrade3:
				    return ENGRADE3;
			    case AgencyStandardTypes.AFNOR:
				    return AFNOR;
			    case AgencyStandardTypes.INCERT:
				    return INCERT;
			    case AgencyStandardTypes.VDSSecureIP:
				    return VDSSECUREIP;
			    default:
				    return VDS;
		    }
	    }
	    /// <summary>
	    /// Converts from config string.
	    /// </summary>
	    /// <param name="value">The value.</param>
	    /// <returns></returns>
	    public static AgencyStandardTypes ConvertFromConfigString(string value)
	    {
		    // Matching is exact and case-sensitive. Unknown text, for example "vds2465s2", reads
		    // back as VDS2465s2.
		    switch (value)
		    {
			    case VDS:
				    return AgencyStandardTypes.VDS2465s2;
			    case ENGRADE3:
				    return AgencyStandardTypes.ENGrade3;
			    case AFNOR:
				    return AgencyStandardTypes.AFNOR;
			    case INCERT:
				    return AgencyStandardTypes.INCERT;
			    case VDSSECUREIP:
				    return AgencyStandardTypes.VDSSecureIP;
			    default:
				    return AgencyStandardTypes.VDS2465s2;
		    }
	    }
    }

    /// <summary>
    /// This class adapts the agency standard options to be used in a PP
    /// that utilizes dynamic attributes (i.e. the list is determined at runtime).
    /// </summary>
    class AgencyStandardConverter : DropDownConverter
    {
        #region METHODS

        /// <summary>
        /// Gets the ConverterType for this instance.
        /// </summary>
        public override Type ConverterType
        {
            get { return typeof(AgencyStandardOptions); }
        }

        /// <summary>
        /// Returns the Standard Values supported by possibly an object
        /// </summary>
        /// <param name="context">indicates where this AgencyStandard might be used.
        /// (e.g UIPersistentDevice or IPCommunicator).</param>
        /// <returns>a list of valid strings. Null if the device isn't supported.</returns>
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            TypeConverter.StandardValuesCollection returnlist = null;
            // The list is only offered when the edited object is an IPCommunicator. Any other
            // context returns null.
            if ((context != null) && (context.Instance != null) && (context.Instance is IPCommunicator))
            {
                IPCommunicator ipComm = context.Instance as IPCommunicator;
                returnlist = new TypeConverter.StandardValuesCollection(ipComm.GetSupportedAgencyStandardStrings());
            }
            return returnlist;
        }
        #endregion
    }
}
