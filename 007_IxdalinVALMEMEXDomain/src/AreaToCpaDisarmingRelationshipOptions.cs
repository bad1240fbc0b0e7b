/*
 * Converts AreaToCpaDisarmingRelationshipTypes between enum values, globalized display text and
 * the factory's configuration symbols, and supplies a property-grid drop-down for it. Display text
 * goes through the resource lookup, while the configuration path uses the private symbol
 * constants, matched exactly and case-sensitively. The drop-down converter narrows its choices to
 * None and SoftForce when the current panel's control-panel area uses a Manual CPA-to-all-area
 * disarm relationship.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Ixdalin.Utilities;

namespace Ixdalin.VALMEMEX.Domain
{
    public class AreaToCpaDisarmingRelationshipOptions : IEnumConverter
    {
        public string ToString(Enum value)
        {
            return ConvertToString((AreaToCpaDisarmingRelationshipTypes)value);
        }
        public Enum FromString(string value)
        {
            return ConvertFromString(value);
        }
        public Type GetConvertingType()
        {
            return typeof(AreaToCpaDisarmingRelationshipTypes);
        }

        public static string ConvertToString(AreaToCpaDisarmingRelationshipTypes value)
        {
            return GlobalizedResourceManager.GetEnumString(value);
        }

        public static AreaToCpaDisarmingRelationshipTypes ConvertFromString(string value)
        {
            return (AreaToCpaDisarmingRelationshipTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(AreaToCpaDisarmingRelationshipOptions), AreaToCpaDisarmingRelationshipTypes.None);
        }

        /// <summary>
        /// This is here because the configuration tool needs to use the exact same format as the externally
        /// defined symbology that the factory uses for configurating equipment.
        /// </summary>
        public static string ConvertToConfigString(AreaToCpaDisarmingRelationshipTypes value)
        {
            // Each named member maps to its symbol; any other number cast to the enum falls out of
            // the switch and is written as NONE, e.g. (AreaToCpaDisarmingRelationshipTypes)99
            // yields "NONE".
            switch (value)
            {
                case AreaToCpaDisarmingRelationshipTypes.None:              return NONE;
                case AreaToCpaDisarmingRelationshipTypes.Manual:            return MANUAL;
                case AreaToCpaDisarmingRelationshipTypes.HardForce:         return HARD_FORCE;
                case AreaToCpaDisarmingRelationshipTypes.SoftForce:         return SOFT_FORCE;
            }
            return NONE;
        }
        /// <summary>
        /// This is here because the configuration tool needs to use the exact same format as the externally
        /// defined symbology that the factory uses for configurating equipment.
        /// </summary>
        public static AreaToCpaDisarmingRelationshipTypes ConvertFromConfigString(string value)
        {
            // Matching is exact and case-sensitive: "SOFT_FORCE" gives SoftForce, while
            // "soft_force", null or any unknown text falls through to None without any error being
            // raised.
            switch (value)
            {
                case NONE:                  return AreaToCpaDisarmingRelationshipTypes.None;
                case MANUAL:                return AreaToCpaDisarmingRelationshipTypes.Manual;
                case HARD_FORCE:            return AreaToCpaDisarmingRelationshipTypes.HardForce;
                case SOFT_FORCE:            return AreaToCpaDisarmingRelationshipTypes.SoftForce;
            }
            return AreaToCpaDisarmingRelationshipTypes.None;
        }

        #region Symbology Texts

        /// <summary>
        /// These strings must match the factory symbology exactly; they are const so the switches
        /// above can use them as case labels.
        /// </summary>
        private const string NONE = "NONE";
        private const string MANUAL = "MANUAL";
        private const string HARD_FORCE = "HARD_FORCE";
        private const string SOFT_FORCE = "SOFT_FORCE";

        #endregion
    }

    class AreaToCpaDisarmingRelationshipConverter : DropDownConverter
    {
        public override Type ConverterType
        {
            get
            {
                return typeof(AreaToCpaDisarmingRelationshipOptions);
            }
        }
        /// <summary>
        /// Reads the current panel on every call, so the list follows the panel's setting at the
        /// moment the drop-down asks for it.
        /// </summary>
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            StandardValuesCollection returnValue = null;
            // With a Manual relationship only None and SoftForce are offered, in that order, as
            // display text from a fresh instance of the options type, which
            // Activator.CreateInstance builds through its public parameterless constructor. Any
            // other setting falls back to the base converter's list.
            if (ValmemexSession.CurrentPanel.ControlPanelArea.CpaToAllAreaDisarmRelationship == CpaToAllAreaDisarmingRelationshipTypes.Manual)
            {
                IEnumConverter converter = Activator.CreateInstance(ConverterType) as IEnumConverter;
                returnValue = new StandardValuesCollection(
                    new System.Collections.Generic.List<String>() 
                    { converter.ToString(AreaToCpaDisarmingRelationshipTypes.None), 
                      converter.ToString(AreaToCpaDisarmingRelationshipTypes.SoftForce) });
            }
            else
            {
                returnValue = base.GetStandardValues(context);
            }
            return returnValue;
        }
    }
}
