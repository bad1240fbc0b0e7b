/*
 * Maps LSNGWFirmwareVersionTypes to and from dotted version text without any resource lookup.
 * ConvertToString writes a fixed version string for each member. ConvertFromString parses up to
 * three dotted numbers and places them in the supported bucket that covers them. None is written
 * as "1.2.4" but returned for empty or unparsable input, so it does not survive a round trip: None
 * becomes "1.2.4", which parses to GW_1_2_4.
 */
using System;

namespace Ixdalin.VALMEMEX.Domain
{
    public class LSNGWFirmwareVersionOptions : IEnumConverter
    {
        public string ToString(Enum value)
        {
            // Goes straight to the static switch below rather than to GlobalizedResourceManager,
            // so the IEnumConverter text is the plain version number.
            return ConvertToString((LSNGWFirmwareVersionTypes)value);
        }

        public Enum FromString(string value)
        {
            return ConvertFromString(value);
           
        }

        public Type GetConvertingType()
        {
            return typeof(LSNGWFirmwareVersionTypes);
        }

        /// <summary>
        /// Both None and the default branch, which covers undefined numeric casts, produce "1.2.4",
        /// the same text as GW_1_2_4.
        /// </summary>
        public static string ConvertToString(LSNGWFirmwareVersionTypes value)
        {
            switch (value)
            {

                case LSNGWFirmwareVersionTypes.None:
                    return "1.2.4";
                case LSNGWFirmwareVersionTypes.GW_1_2_4:
                    return "1.2.4";
                case LSNGWFirmwareVersionTypes.GW_1_2_5:
                    return "1.2.5";
                case LSNGWFirmwareVersionTypes.GW_1_3_0:
                    return "1.3.0";
                case LSNGWFirmwareVersionTypes.GW_1_3_12:
                    return "1.3.12";
                case LSNGWFirmwareVersionTypes.GW_1_3_16:
                    return "1.3.16";
                case LSNGWFirmwareVersionTypes.GW_1_4_0:
                    return "1.4.0";
                default:
                    return "1.2.4";
            }
        }

        public static LSNGWFirmwareVersionTypes ConvertFromString(string value)
        {

            {
                // Non-numeric segments make Convert.ToInt32 throw FormatException, and numbers too
                // large for an int throw OverflowException. Both exceptions land in the catch and
                // return None.
                try
                {
                    //handle empty string

                    if (string.IsNullOrEmpty(value))
                        return LSNGWFirmwareVersionTypes.None;

                    // Any part that is missing from the text stays 0.
                    int major = 0;
                    int minor = 0;
                    int revision = 0;

                    // i, j and l are the positions of the first three dots. When i is -1, the
                    // search for j starts at index 0 and also finds nothing. l is only searched
                    // for when j was found.
                    int i = value.IndexOf(".");


                    int j = value.IndexOf(".", i + 1);
                    int l = j < 0 ? -1 : value.IndexOf(".", j + 1);


                    // The test is i > 0 rather than i >= 0, so text with a leading dot such as
                    // ".3" leaves major at 0.
                    if (i > 0)
                        major = Convert.ToInt32(value.Substring(0, i));

                    // With two dots, minor is the text between them; for "1.3.12", i=1 and j=3, so
                    // minor is "3". With only one dot, minor is the rest of the string, so "1.4"
                    // gives minor 4.
                    if (j > 0)
                    {
                        if (j - i - 1 > 0)
                            minor = Convert.ToInt32(value.Substring(i + 1, j - i - 1));
                    }
                    else if (i > 0 && value.Length - i - 1 > 0)
                        minor = Convert.ToInt32(value.Substring(i + 1));

                    if (l > 0)
                    {

                        if (l - j - 1 > 0)
                            revision = Convert.ToInt32(value.Substring(j + 1, l - j - 1));
                    }
                    else if(j > 0 )
                    {
                        if (value.Length - j - 1 > 0)
                        revision = Convert.ToInt32(value.Substring(j + 1, value.Length - j - 1));
                    }


                    // Major below 1 maps to GW_1_2_4. This includes text with no dot at all, such
                    // as "1", because major is only parsed from text that comes before a dot.
                    if (major < 1)
                        return LSNGWFirmwareVersionTypes.GW_1_2_4;
                    else if (major == 1)
                    {
                        if (minor < 2)
                            return LSNGWFirmwareVersionTypes.GW_1_2_4;
                        else if (minor == 2)
                        {
                            // Versions 1.2.0 to 1.2.4 map to GW_1_2_4, and 1.2.5 or higher maps to
                            // GW_1_2_5.
                            if (revision <= 4)
                                return LSNGWFirmwareVersionTypes.GW_1_2_4;
                            else return LSNGWFirmwareVersionTypes.GW_1_2_5;
                        }
                        else if (minor == 3)
                        {
                            // Versions 1.3.0 to 1.3.10 map to GW_1_3_0, and 1.3.11 to 1.3.15 map
                            // to GW_1_3_12, so "1.3.12" lands there. Version 1.3.16 and higher map
                            // to GW_1_3_16.
                            if (revision <= 10)
                                return LSNGWFirmwareVersionTypes.GW_1_3_0;
                            else if (revision < 16)
                                return LSNGWFirmwareVersionTypes.GW_1_3_12;
                            else return LSNGWFirmwareVersionTypes.GW_1_3_16;
                        }
                        else if (minor == 4)
                        {
                            // Any revision within 1.4 maps to the single 1.4.0 member.
                            return LSNGWFirmwareVersionTypes.GW_1_4_0;
                        }
                        else //1.5 or other version return latest 1.4.0
                        {
                            return LSNGWFirmwareVersionTypes.GW_1_4_0;
                        }

                    }
                    else//2.X or other versions return latest 1.4.0
                    {
                        return LSNGWFirmwareVersionTypes.GW_1_4_0;
                    }
                }
                catch
                {
                    // Reached only through a parse exception from Convert.ToInt32. Null and empty
                    // input have already returned None before the try body parses anything.
                    return LSNGWFirmwareVersionTypes.None;
                }

            }
        }


    }

}
