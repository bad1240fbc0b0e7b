/*
 * Converts EventRestoralTypes values to and from display text through GlobalizedResourceManager.
 * Unlike the neighbouring option classes, it has no configuration-string table.
 * EventRestoralConverter points the drop-down base converter at this class.
 */
using System;
using System.ComponentModel;

namespace Ixdalin.VALMEMEX.Domain
{

    public class EventRestoralOptions : IEnumConverter
    {
        public string ToString(Enum value)
        {
            return EventRestoralOptions.ConvertToString((EventRestoralTypes)value);
        }

        public Enum FromString(string value)
        {
            return (Enum)EventRestoralOptions.ConvertFromString(value);
        }

        public Type GetConvertingType()
        {
            return typeof(EventRestoralTypes);
        }

        public static string ConvertToString(EventRestoralTypes value)
        {
            return GlobalizedResourceManager.GetEnumString(value);
        }

        public static EventRestoralTypes ConvertFromString(string value)
        {
            // EventRestoralTypes.None is passed as the fallback argument for text that does not
            // match.
            return (EventRestoralTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(EventRestoralOptions), EventRestoralTypes.None);
        }
        
      
    }

    internal class EventRestoralConverter : DropDownConverter
    {
        public override Type ConverterType
        {
            get
            {
                return typeof(EventRestoralOptions);
            }

        }
        /// <summary>
        /// Only forwards to the base class, so the list of offered values comes entirely from
        /// DropDownConverter.
        /// </summary>
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {

            return base.GetStandardValues(context);
        }
    }

}
