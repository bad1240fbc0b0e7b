using System;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// This class maps the type CommunicationProtocolFormatTypes from VALMEMEX 1.23 to strings.
    /// Theses enum values are stored in resource strings, and this class gets the strings from the DLR Resource Manager.
    /// </summary>
    public class CommunicationProtocolFormatOptions : IEnumConverter
    {

			/// <summary>
			/// These config tokens differ from the enum names, for example TCP_IP is written as
			/// "TCP".
			/// </summary>
			const string TCP = "TCP";
			const string UDP = "UDP";
			
        /// <summary>
        /// A means to call the convertToString static.
        /// </summary>
        /// <param name="value">the enum to convert tot string</param>
        /// <returns>the string value of the enum</returns>
        public string ToString(Enum value)
        {
            return ConvertToString((CommunicationProtocolFormatTypes)value);
        }

        /// <summary>
        /// A means to call the convertFromString static.
        /// </summary>
        /// <param name="value">the value to convert from</param>
        /// <returns>a enum representation of an CommunicationProtocolFormatTypes</returns>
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
            return typeof(CommunicationProtocolFormatTypes);
        }

        /// <summary>
        /// Converts from an CommunicationProtocolFormatType to the string type used in list boxes etc.
        /// </summary>
        /// <param name="value">The CommunicationProtocolFormatType to convert</param>
        /// <returns>the convert enum</returns>
        public static string ConvertToString(CommunicationProtocolFormatTypes value)
        {
            return GlobalizedResourceManager.GetEnumString(value);
        }

        /// <summary>
        /// Converts a strings to and CommunicationProtocolFormatType.
        /// </summary>
        /// <param name="value">the string to convert</param>
        /// <returns>the converted enum</returns>
        public static CommunicationProtocolFormatTypes ConvertFromString(string value)
        {
            // TCP_IP is the fallback passed for unmatched display text.
            return (CommunicationProtocolFormatTypes)GlobalizedResourceManager.GetEnumFromString(
                                              value, typeof(CommunicationProtocolFormatOptions), 
                                              CommunicationProtocolFormatTypes.TCP_IP);
        }
	    /// <summary>
	    /// Unlisted values are written as "TCP".
	    /// </summary>
	    public static string ConvertToConfigString(CommunicationProtocolFormatTypes value)
	    {
		    switch (value)
		    {
			    case CommunicationProtocolFormatTypes.TCP_IP:
				    return TCP;
			    case CommunicationProtocolFormatTypes.UDP_IP:
				    return UDP;
			    default:
				    return TCP;
		    }
	    }
	    public static CommunicationProtocolFormatTypes ConvertFromConfigString(string value)
	    {
		    // Case-sensitive. Unknown or lowercase tokens read as TCP_IP.
		    switch (value)
		    {
			    case TCP:
				    return CommunicationProtocolFormatTypes.TCP_IP;
			    case UDP:
				    return CommunicationProtocolFormatTypes.UDP_IP;
			    default:
				    return CommunicationProtocolFormatTypes.TCP_IP;
		    }
	    }
    }

    /// <summary>
    /// This class adapts the communication protocol format options to be used in a PP
    /// that utilizes dynamic attributes (i.e. the list is determined at runtime).
    /// </summary>
    class CommunicationProtocolFormatConverter : DropDownConverter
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
            get { return typeof(CommunicationProtocolFormatOptions); }
        }
        #endregion
    }
}
