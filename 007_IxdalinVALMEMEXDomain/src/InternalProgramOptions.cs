/*
 * Converts InternalProgramTypes between display text from GlobalizedResourceManager and
 * configuration strings that are the program numbers "1" to "14". Both configuration tables fall
 * back to program 1, so a value or token outside that range is stored or read as InternalProgram1.
 * IPCollectionConverter offers the display text of every enum member as the editor's list of
 * standard values.
 */
using System;

namespace Ixdalin.VALMEMEX.Domain
{

    public class InternalProgramOptions : IEnumConverter
    {
        public string ToString(Enum value)
        {
            return InternalProgramOptions.ConvertToString((InternalProgramTypes)value);
        }

        public Enum FromString(string value)
        {
            return (Enum)InternalProgramOptions.ConvertFromString(value);
        }

        public Type GetConvertingType()
        {
            return typeof(InternalProgramTypes);
        }

        public static string ConvertToString(InternalProgramTypes value)
        {
            return GlobalizedResourceManager.GetEnumString(value);
        }

        public static InternalProgramTypes ConvertFromString(string value)
        {
            // InternalProgram1 is passed as the fallback argument for display text that does not
            // match.
            return (InternalProgramTypes)GlobalizedResourceManager.GetEnumFromString(value, typeof(InternalProgramOptions), InternalProgramTypes.InternalProgram1);
        }

        /// <summary>
        /// Numbers are literal strings, not derived from the enum's underlying values; for example,
        /// InternalProgram10 is written as "10". The stored text therefore does not change if the
        /// enum's numeric values change. Any value without a case is written as "1".
        /// </summary>
        public static string ConvertToConfigString(InternalProgramTypes value)
        {

            switch (value)
            {
                case InternalProgramTypes.InternalProgram1:
                    return "1";
                case InternalProgramTypes.InternalProgram2:
                    return "2";
                case InternalProgramTypes.InternalProgram3:
                    return "3";
                case InternalProgramTypes.InternalProgram4:
                    return "4";
                case InternalProgramTypes.InternalProgram5:
                    return "5";
                case InternalProgramTypes.InternalProgram6:
                    return "6";
                case InternalProgramTypes.InternalProgram7:
                    return "7";
                case InternalProgramTypes.InternalProgram8:
                    return "8";
                case InternalProgramTypes.InternalProgram9:
                    return "9";
                case InternalProgramTypes.InternalProgram10:
                    return "10";
                case InternalProgramTypes.InternalProgram11:
                    return "11";
                case InternalProgramTypes.InternalProgram12:
                    return "12";
                case InternalProgramTypes.InternalProgram13:
                    return "13";
                case InternalProgramTypes.InternalProgram14:
                    return "14";
                default:
                    return "1";
            }

        }

        /// <summary>
        /// No numeric parsing takes place, only exact string comparison. So "07", " 7", "15", an
        /// empty string or null all reach the default and return InternalProgram1.
        /// </summary>
        public static InternalProgramTypes ConvertFromConfigString(string value)
        {
            switch (value)
            {
                case "1":
                    return InternalProgramTypes.InternalProgram1;
                case "2":
                    return InternalProgramTypes.InternalProgram2;
                case "3":
                    return InternalProgramTypes.InternalProgram3;
                case "4":
                    return InternalProgramTypes.InternalProgram4;
                case "5":
                    return InternalProgramTypes.InternalProgram5;
                case "6":
                    return InternalProgramTypes.InternalProgram6;
                case "7":
                    return InternalProgramTypes.InternalProgram7;
                case "8":
                    return InternalProgramTypes.InternalProgram8;
                case "9":
                    return InternalProgramTypes.InternalProgram9;
                case "10":
                    return InternalProgramTypes.InternalProgram10;
                case "11":
                    return InternalProgramTypes.InternalProgram11;
                case "12":
                    return InternalProgramTypes.InternalProgram12;
                case "13":
                    return InternalProgramTypes.InternalProgram13;
                case "14":
                    return InternalProgramTypes.InternalProgram14;
                default:
                    return InternalProgramTypes.InternalProgram1;
            }
        }

    }

    internal class IPCollectionConverter : IxdalinCollectionConverter
    {
        

        /// <summary>
        /// A new list is built on every call, so any change to the display text is picked up the
        /// next time the list is requested.
        /// </summary>
        public override System.ComponentModel.TypeConverter.StandardValuesCollection GetStandardValues(System.ComponentModel.ITypeDescriptorContext context)
        {
            //this section is added to display Internal program number as  it is configured
            System.Collections.Generic.List<string> list = new System.Collections.Generic.List<string>();

            // Enum.GetValues returns the members ordered by their underlying values, so the
            // drop-down order follows those numbers rather than the order of declaration.
            foreach (InternalProgramTypes enums in Enum.GetValues(typeof(InternalProgramTypes)))
            {
                // Display text is added, not the configuration numbers, so the entries match the
                // form that FromString and ConvertFromString expect back.
                list.Add(InternalProgramOptions.ConvertToString(enums));
            }

            return new System.ComponentModel.TypeConverter.StandardValuesCollection(list);
        }
    }
}
