using System;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// This class maps the type DetectReportedTriggerActionTypes from VALMEMEX 1.23 to strings.
    /// Theses enum values are stored in resource strings, and this class gets the strings from the DLR Resource Manager.
    /// </summary>
    public class DetectReportedTriggerActionOptions : IEnumConverter
    {
        /// <summary>
        /// A means to call the convertToString static.
        /// </summary>
        /// <param name="value">the enum to convert tot string</param>
        /// <returns>the string value of the enum</returns>
        public string ToString(Enum value)
        {
            return ConvertToString((DetectReportedTriggerActionTypes)value);
        }

        /// <summary>
        /// A means to call the convertFromString static.
        /// </summary>
        /// <param name="value">the value to convert from</param>
        /// <returns>a enum representation of an DetectReportedTriggerActionTypes</returns>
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
            return typeof(DetectReportedTriggerActionTypes);
        }

	    /// <summary>
	    /// Written in uppercase. Unlisted values become "NONE".
	    /// </summary>
	    public static string ConvertToConfigString(DetectReportedTriggerActionTypes value)
	    {
		    switch (value)
		    {
			    case DetectReportedTriggerActionTypes.None:
				    return "NONE";
			    case DetectReportedTriggerActionTypes.Failure:
				    return "FAILURE";
			    default:
				    return "NONE";
		    }
	    }
	    public static DetectReportedTriggerActionTypes ConvertFromConfigString(string value)
	    {
		    // Upper-cased first, so "failure" and "Failure" both match FAILURE. A null value
		    // throws NullReferenceException here, unlike the other converters.
		    switch (value.ToUpper())
		    {
			    case "NONE":
				    return DetectReportedTriggerActionTypes.None;
			    case "FAILURE":
				    return DetectReportedTriggerActionTypes.Failure;
			    default:
				    return DetectReportedTriggerActionTypes.None;
		    }
	    }
        /// <summary>
        /// Converts from an DetectReportedTriggerActionType to the string type used in list boxes etc.
        /// </summary>
        /// <param name="value">The DetectReportedTriggerActionType to convert</param>
        /// <returns>the convert enum</returns>
        public static string ConvertToString(DetectReportedTriggerActionTypes value)
        {
            return GlobalizedResourceManager.GetEnumString(value);
        }

        /// <summary>
        /// Converts a strings to and DetectReportedTriggerActionType.
        /// </summary>
        /// <param name="value">the string to convert</param>
        /// <returns>the converted enum</returns>
        public static DetectReportedTriggerActionTypes ConvertFromString(string value)
        {
            // None is the fallback passed for unmatched display text.
            return (DetectReportedTriggerActionTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(DetectReportedTriggerActionOptions), DetectReportedTriggerActionTypes.None);
        }
    }

    /// <summary>
    /// This class adapts the detect reported trigger action options to be used in a PP
    /// that utilizes dynamic attributes (i.e. the list is determined at runtime).
    /// </summary>
    class DetectReportedTriggerActionConverter : DropDownConverter
    {
        #region METHODS
        /// <summary>
        /// Gets the <see cref="T:System.Type"/> this instance can convert.
        /// </summary>
        /// <value></value>
        /// <returns><see cref="T:System.Type"/>The type this instance can convert.
        /// </returns>
        public override Type ConverterType
        {
            get { return typeof(DetectReportedTriggerActionOptions); }
        }
        #endregion
    }
}
