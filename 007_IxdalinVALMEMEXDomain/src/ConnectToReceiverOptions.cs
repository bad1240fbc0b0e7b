using System;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// This class maps the type ConnectToReceiverTypes from VALMEMEX 1.23 to strings.
    /// Theses enum values are stored in resource strings, and this class gets the strings from the DLR Resource Manager.
    /// </summary>
    public class ConnectToReceiverOptions : IEnumConverter
    {

			/// <summary>
			/// The config token is "ConnectViaIP" with capital "IP", although the constant's name
			/// is spelled differently. The switches compare against the value.
			/// </summary>
			const string ConnectViaIp = "ConnectViaIP";
			const string ConnectViaHost = "ConnectViaHost";

        /// <summary>
        /// A means to call the convertToString static.
        /// </summary>
        /// <param name="value">the enum to convert tot string</param>
        /// <returns>the string value of the enum</returns>
        public string ToString(Enum value)
        {
            return ConvertToString((ConnectToReceiverTypes)value);
        }

        /// <summary>
        /// A means to call the convertFromString static.
        /// </summary>
        /// <param name="value">the value to convert from</param>
        /// <returns>a enum representation of an ConnectToReceiverTypes</returns>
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
            return typeof(ConnectToReceiverTypes);
        }

        /// <summary>
        /// Converts from an ConnectToReceiverType to the string type used in list boxes etc.
        /// </summary>
        /// <param name="value">The ConnectToReceiverType to convert</param>
        /// <returns>the convert enum</returns>
        public static string ConvertToString(ConnectToReceiverTypes value)
        {
            return GlobalizedResourceManager.GetEnumString(value);
        }

        /// <summary>
        /// Converts a strings to and ConnectToReceiverType.
        /// </summary>
        /// <param name="value">the string to convert</param>
        /// <returns>the converted enum</returns>
        public static ConnectToReceiverTypes ConvertFromString(string value)
        {
            return (ConnectToReceiverTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(ConnectToReceiverOptions), ConnectToReceiverTypes.ConnectViaIP);
        }

	    /// <summary>
	    /// Unlisted values are written as "ConnectViaIP".
	    /// </summary>
	    public static string ConvertToConfigString(ConnectToReceiverTypes value)
	    {
		    switch (value)
		    {
			    case ConnectToReceiverTypes.ConnectViaIP:
				    return ConnectViaIp;
			    case ConnectToReceiverTypes.ConnectViaHost:
				    return ConnectViaHost;
			    default:
				    return ConnectViaIp;
		    }
	    }
	    public static ConnectToReceiverTypes ConvertFromConfigString(string value)
	    {
		    // Case-sensitive. Unknown tokens read as ConnectViaIP.
		    switch (value)
		    {
			    case ConnectViaIp:
				    return ConnectToReceiverTypes.ConnectViaIP;
			    case ConnectViaHost:
				    return ConnectToReceiverTypes.ConnectViaHost;
			    default:
				    return ConnectToReceiverTypes.ConnectViaIP;
		    }
	    }
    }
    /// <summary>
    /// This class adapts the connect-to-receiver options to be used in a PP
    /// that utilizes dynamic attributes (i.e. the list is determined at runtime).
    /// </summary>
    class ConnectToReceiverConverter : DropDownConverter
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
            get { return typeof(ConnectToReceiverOptions); }
        }
        #endregion
    }
}
