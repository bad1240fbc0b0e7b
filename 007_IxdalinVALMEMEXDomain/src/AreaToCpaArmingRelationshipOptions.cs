using Ixdalin.Utilities;
using System;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Converts between AreaToCpaArmingRelationshipTypes and two forms: localized display text, and
    /// fixed tokens used in configuration data.
    /// </summary>
    public class AreaToCpaArmingRelationshipOptions: IEnumConverter
	{
        private const string NONE = "NONE";
        private const string MANUAL = "MANUAL";
        private const string HARD_FORCE = "HARD_FORCE";
        private const string SOFT_FORCE = "SOFT_FORCE";

		#region IEnumConverter Members

		/// <summary>
		/// <para>Converts an enum into a user friendly string representation.</para>
		/// </summary>
		/// <param name="value">The enum that will be converted into a string</param>
		/// <returns>The user friendly string representation of the enum value</returns>
		public String ToString( Enum value )
		{
			return AreaToCpaArmingRelationshipOptions.ConvertToString( ( AreaToCpaArmingRelationshipTypes ) value );
		}

		/// <summary>
		/// <para>Converts a string into it's enum value.</para>
		/// </summary>
		/// <param name="value">The string representation of the enum value</param>
		/// <returns>The enum value of the string</returns>
		public Enum FromString( String value )
		{
			return AreaToCpaArmingRelationshipOptions.ConvertFromString( value );
		}

		public Type GetConvertingType()
		{
			return typeof( AreaToCpaArmingRelationshipTypes );
		}

		/// <summary>
		/// <para>Converts an enum into a user friendly string representation.</para>
		/// </summary>
		/// <param name="value">The enum that will be converted into a string</param>
		/// <returns>The user friendly string representation of the enum value</returns>
		public static String ConvertToString( AreaToCpaArmingRelationshipTypes value )
		{
			return GlobalizedResourceManager.GetEnumString( value );
		}

		/// <summary>
		/// <para>Converts a string into it's enum value.</para>
		/// </summary>
		/// <param name="value">The string representation of the enum value</param>
		/// <returns>The enum value of the string</returns>
		public static AreaToCpaArmingRelationshipTypes ConvertFromString( String value )
		{
			// Display text that cannot be recognized falls back to None.
			return ( AreaToCpaArmingRelationshipTypes ) GlobalizedResourceManager.GetEnumFromString( value, typeof( AreaToCpaArmingRelationshipOptions ), AreaToCpaArmingRelationshipTypes.None );
		}

		#endregion

        /// <summary>
        /// Values outside the four known members are written as NONE.
        /// </summary>
        public static String ConvertToConfigString(AreaToCpaArmingRelationshipTypes value)
        {
            switch (value)
            {
                case AreaToCpaArmingRelationshipTypes.None:
                    return NONE;
                case AreaToCpaArmingRelationshipTypes.Manual:
                    return MANUAL;
                case AreaToCpaArmingRelationshipTypes.HardForce:
                    return HARD_FORCE;
                case AreaToCpaArmingRelationshipTypes.SoftForce:
                    return SOFT_FORCE;
                default:
                    return NONE;
            }
        }

        /// <summary>
        /// The match is exact and case-sensitive. Null or unknown tokens return None.
        /// </summary>
        public static AreaToCpaArmingRelationshipTypes ConvertFromConfigString(String value)
        {
            switch (value)
            {
                case NONE:
                    return AreaToCpaArmingRelationshipTypes.None;
                case MANUAL:
                    return AreaToCpaArmingRelationshipTypes.Manual;
                case HARD_FORCE:
                    return AreaToCpaArmingRelationshipTypes.HardForce;
                case SOFT_FORCE:
                    return AreaToCpaArmingRelationshipTypes.SoftForce;
                default:
                    return AreaToCpaArmingRelationshipTypes.None;
            }
        }
    }
}
