using System.Collections.Generic;
using System.ComponentModel;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Converter class for options regarding the CPA to area arming relation options.
    /// </summary>
    public class CpaToAllAreaArmingRelationshipOptions : IEnumConverter
    {
        /// <summary>
        /// These are panel configuration codes, kept apart from the localized text that
        /// ConvertToString returns.
        /// </summary>
        private const string NONE = "NONE";
        private const string MANUAL = "MANUAL";

        #region IEnumConverter Members
        /// <summary>
        /// Performs the conversion of an enumeration from the enum value to a string.
        /// </summary>
        /// <param name="value">The value to be converted.</param>
        /// <returns>The string to return.</returns>
        public string ToString(System.Enum value)
        {
            // The cast unboxes the value as CpaToAllAreaArmingRelationshipTypes.
            return ConvertToString((CpaToAllAreaArmingRelationshipTypes)value);
        }

        /// <summary>
        /// Performs the conversion of an enumeration from the string value to the enum.
        /// </summary>
        /// <param name="value">The value to be converted.</param>
        /// <returns>The enumeration to return.</returns>
        public System.Enum FromString(string value)
        {
            return ConvertFromString(value);
        }

        /// <summary>
        /// Gets the type being converted.
        /// </summary>
        /// <returns></returns>
        public System.Type GetConvertingType()
        {
            return typeof(CpaToAllAreaArmingRelationshipTypes);
        }

        #endregion

        #region String Conversions

        /// <summary>
        /// Converts selection index to a string value.
        /// </summary>
        /// <param name="value">The Cpa to area arming relationship type.</param>
        /// <returns>Converted string.</returns>
        public static string ConvertToString(CpaToAllAreaArmingRelationshipTypes value)
        {
            // This is localized display text, not the panel code.
            return GlobalizedResourceManager.GetEnumString(value);
        }

        /// <summary>
        /// Converts a string value to the Cpa to area arming relationship type.
        /// </summary>
        /// <param name="value">The string value to convert.</param>
        /// <returns>Converted type.</returns>
        public static CpaToAllAreaArmingRelationshipTypes ConvertFromString(string value)
        {
            // None is handed to GetEnumFromString as the default for unmatched text.
            return (CpaToAllAreaArmingRelationshipTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(CpaToAllAreaArmingRelationshipOptions), CpaToAllAreaArmingRelationshipTypes.None);
        }

        /// <summary>
        /// Converts selection index to a config string value.
        /// </summary>
        /// <param name="value">The Cpa to area arming relationship type.</param>
        /// <returns></returns>
        public static string ConvertToConfigString(CpaToAllAreaArmingRelationshipTypes value)
        {
            // Members without a case map to the NONE code. A new member needs a case here and in
            // ConvertFromConfigString to round-trip.
            switch(value)
            {
                case CpaToAllAreaArmingRelationshipTypes.None:
                    return NONE;
                case CpaToAllAreaArmingRelationshipTypes.Manual:
                    return MANUAL;
            }

            //We should not get here, but just in case...
            return NONE;
        }

        /// <summary>
        /// Converts a config string value to the Cpa to area arming relationship type.
        /// </summary>
        /// <param name="value">The config string value to convert.</param>
        /// <returns>Converted type.</returns>
        public static CpaToAllAreaArmingRelationshipTypes ConvertFromConfigString(string value)
        {
            // The match is exact and case-sensitive. A null or unrecognised code falls through to
            // None, so bad input never throws.
            switch(value)
            {
                case NONE:
                    return CpaToAllAreaArmingRelationshipTypes.None;
                case MANUAL:
                    return CpaToAllAreaArmingRelationshipTypes.Manual;
            }

            //We should not get here, but just in case...
            return CpaToAllAreaArmingRelationshipTypes.None;
        }
        #endregion
    }

    /// <summary>
    /// Converter for a Cpa to All Areas arming drop down list.
    /// </summary>
    internal class CpaToAllAreaArmingRelationshipConverter : DropDownConverter
    {
        #region DropDownConverter Overrides
        /// <summary>
        /// Gets the type of the converter to use.
        /// </summary>
        public override System.Type ConverterType
        {
            get
            {
                return typeof(CpaToAllAreaArmingRelationshipOptions);
            }
        }

        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // The list depends on the current panel's areas, so it is rebuilt on every call rather
            // than cached.
            TypeConverter.StandardValuesCollection retVal = null;

            //If there are any area in the area list that have the Cpa must arm flag set, show only none
            //otherwise, show the full list.
            if (ValmemexSession.CurrentPanel.AreaListPP.Exists(area => area.CanArmOnlyIfCpaArmed))
            {
                // A fresh options instance is created only to get the localized text for None,
                // which keeps it equal to what ToString produces elsewhere.
                IEnumConverter enumConverter = System.Activator.CreateInstance(ConverterType) as IEnumConverter;
                // Only None is offered while any area can arm only if the CPA is armed. This rules
                // out the Manual relationship in that state.
                retVal = new System.ComponentModel.TypeConverter.StandardValuesCollection(new List<string>{enumConverter.ToString(CpaToAllAreaArmingRelationshipTypes.None)});
            }
            else
            {
                // With no such area, the full enum list from the base converter is used.
                retVal = base.GetStandardValues(context);
            }

            return retVal;
        }
        #endregion
    }
}
