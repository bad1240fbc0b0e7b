/*
 * Converts between panel firmware version strings and PanelFirmwareVersionTypes for the property
 * grid's IEnumConverter contract. ConvertFromString reads a minor digit after the first dot and a
 * revision number from the digits after the last dot. It then walks an ordered chain of MapSeries
 * ranges and returns the first match, or None. The reverse direction ignores the enum value:
 * ConvertToString returns the last string given to ConvertFromString, kept in a static field
 * shared by every instance. So ToString shows only the empty default until FromString has run, and
 * afterwards shows that string even for a different value.
 */
using System;
using VisualHint.SmartPropertyGrid;

namespace Ixdalin.VALMEMEX.Domain
{
    public class PanelFirmwareVersionOptions : IEnumConverter
    {
        /// <summary>
        /// The last version string parsed, shared by all instances; empty until ConvertFromString
        /// first runs.
        /// </summary>
        private static string sPanelVersion = "";
        #region IEnumConverter Members

        
        /// <summary>
        /// The result does not depend on value; see ConvertToString.
        /// </summary>
        public string ToString(Enum value)
        {
            return ConvertToString((PanelFirmwareVersionTypes)value);
        }

        /// <summary>
        /// Besides parsing, this overwrites the shared string, which is the only way to change what
        /// ToString returns.
        /// </summary>
        public Enum FromString(string value)
        {
            return ConvertFromString(value);
        }

        /// <summary>
        /// Tells the grid which enum type these strings belong to.
        /// </summary>
        public Type GetConvertingType()
        {
            return typeof(PanelFirmwareVersionTypes);
        }

        #endregion


        public static string ConvertToString(PanelFirmwareVersionTypes value)
        {
            return sPanelVersion;
        }
            
        public static PanelFirmwareVersionTypes ConvertFromString(string value)
        {
            // Stored before parsing, so a string that maps to None, or makes the parsing below
            // throw, still becomes what ConvertToString returns.
            sPanelVersion = value;         
            int iMinor = 0;            
            int mapRevNumber = 0;
            // pos is the first dot and revPos the last. With only one dot they are equal, so in
            // "1.3" the 3 is read both as the minor digit and as the revision.
            int pos = value.IndexOf(".");
            int revPos = value.LastIndexOf(".");           

            // A dot at index 0, or no dot at all, leaves iMinor at 0. Only the one character after
            // the dot is read, so "1.10.5" gives a minor of 1. That character must be a digit, and
            // a dot at the very end makes Substring throw; neither failure is caught here.
            if (pos > 0)
            {              
                iMinor = System.Convert.ToInt32(value.Substring(pos + 1, 1));                                             
            }

            //Get the Revision Number numeric only
            if (revPos > 0)
            {
                try
                {
                    // Takes the first run of digits anywhere after the last dot: "1.3.9572b" gives
                    // 9572 and "1.3.rev42" gives 42. A tail with no digits, or a run too large for
                    // Int32 (TryParse then yields 0), leaves mapRevNumber at 0.
                    System.Text.RegularExpressions.Regex digitsonly = new System.Text.RegularExpressions.Regex(@"\d+");
                    System.Text.RegularExpressions.Match match = digitsonly.Match(value.Substring(revPos + 1));
                    if (match.Success)
                    {
                        Int32.TryParse(match.Value, out mapRevNumber);
                    }
                }
                catch { }
            }

            
            // Branches are tested from top to bottom and the first match wins, so the order of the
            // range checks matters when ranges are added or changed. Any combination of minor and
            // revision that no branch covers ends in None.
            if (iMinor == (int)PanelFirmwareVersionMapMajors.MAP1_2)
            {
                // Under the MAP1_2 minor only the listed revisions are recognised; any other
                // revision returns None here instead of falling through to the later checks.
                if (mapRevNumber == MapSeries.Map_1_2_744)
                {
                    return PanelFirmwareVersionTypes.MAP1_2_744;
                }
                else if ((mapRevNumber >= MapSeries.Map_1_2_753_Start) && (mapRevNumber <= MapSeries.Map_1_2_758_End))
                {
                    return PanelFirmwareVersionTypes.MAP1_2_From753To758;
                }
                else if ((mapRevNumber >= MapSeries.Map_1_2_800) && (mapRevNumber <= MapSeries.Map_1_2_899))
                {
                    return PanelFirmwareVersionTypes.MAP1_2_GreaterThan758;
                }
                else
                {
                    return PanelFirmwareVersionTypes.None;
                }

            }
            else if ((iMinor == (int)PanelFirmwareVersionMapMajors.MAP1_3) && (mapRevNumber < MapSeries.Map_1_3_855_Start))
            {
                // Any MAP1_3 revision below Map_1_3_855_Start maps to the plain MAP1_3 value,
                // including 0 when no revision digits were found.
                return PanelFirmwareVersionTypes.MAP1_3;
            }
            else if ((iMinor == (int)PanelFirmwareVersionMapMajors.MAP1_3) && (mapRevNumber >= MapSeries.Map_1_3_855_Start) && (mapRevNumber <= MapSeries.Map_1_3_884_End))
            {
                return PanelFirmwareVersionTypes.MAP1_3_1;
            }
            else if ((iMinor == (int)PanelFirmwareVersionMapMajors.MAP1_3) && (mapRevNumber >= MapSeries.Map_1_3_885_Start) && (mapRevNumber <= MapSeries.Map_1_3_1299_End))
            {
                return PanelFirmwareVersionTypes.MAP1_3_2;
            }

            else if ((iMinor == (int)PanelFirmwareVersionMapMajors.MAP1_3) && (mapRevNumber >= MapSeries.Map_1_3_1300_Start) && (mapRevNumber <= MapSeries.Map_1_3_1749_End))
            {
                return PanelFirmwareVersionTypes.MAP1_3_5;
            }
            else if ((iMinor == (int)PanelFirmwareVersionMapMajors.MAP1_3) && (mapRevNumber >= MapSeries.Map_1_3_1750_Start) && (mapRevNumber <= MapSeries.Map_1_3_6499_End))
            {
                return PanelFirmwareVersionTypes.MAP1_3_6;
            }
            else if ((iMinor == (int)PanelFirmwareVersionMapMajors.MAP1_3) && (mapRevNumber >= MapSeries.Map_1_3_6500_Start) && (mapRevNumber <= MapSeries.Map_1_3_6999_End))
            {
                return PanelFirmwareVersionTypes.MAP1_3_6_5;
            }
            else if ((iMinor == (int)PanelFirmwareVersionMapMajors.MAP1_3) && (mapRevNumber >= MapSeries.Map_1_3_7000_Start) && (mapRevNumber <= MapSeries.Map_1_3_7499_End))
            {
                return PanelFirmwareVersionTypes.MAP1_3_7;
            }
            else if ((iMinor == (int)PanelFirmwareVersionMapMajors.MAP1_3) && (mapRevNumber >= MapSeries.Map_1_3_7500_Start) && (mapRevNumber <= MapSeries.Map_1_3_7599_End))
            {
                return PanelFirmwareVersionTypes.MAP1_3_7_5;
            }
            else if ((iMinor == (int)PanelFirmwareVersionMapMajors.MAP1_3) && (mapRevNumber >= MapSeries.Map_1_3_7600_Start) && (mapRevNumber <= MapSeries.Map_1_3_7699_End))
            {
                return PanelFirmwareVersionTypes.MAP1_3_7_6;
            }
            else if ((iMinor == (int)PanelFirmwareVersionMapMajors.MAP1_3) && (mapRevNumber >= MapSeries.Map_1_3_7700_Start) && (mapRevNumber <= MapSeries.Map_1_3_7799_End))
            {
                return PanelFirmwareVersionTypes.MAP1_3_7_7;
            }
            else if ((iMinor == (int)PanelFirmwareVersionMapMajors.MAP1_3) && (mapRevNumber >= MapSeries.Map_1_3_7800_Start) && (mapRevNumber <= MapSeries.Map_1_3_7899_End))
            {
                // This range returns None, the same result as an unrecognised version.
                return PanelFirmwareVersionTypes.None;
            }
            else if ((iMinor == (int)PanelFirmwareVersionMapMajors.MAP1_3) && (mapRevNumber >= MapSeries.Map_1_3_7900_Start) && (mapRevNumber <= MapSeries.Map_1_3_8099_End))
            { 
                return PanelFirmwareVersionTypes.MAP1_3_7_9;
            }
            
            else if ((iMinor == (int)PanelFirmwareVersionMapMajors.MAP1_3) && (mapRevNumber >= MapSeries.Map_1_3_9000_Start) && (mapRevNumber <= MapSeries.Map_1_3_9099_End))
            {
                return PanelFirmwareVersionTypes.MAP1_3_8;
            }
            else if ((iMinor == (int)PanelFirmwareVersionMapMajors.MAP1_3) && (mapRevNumber >= MapSeries.Map_1_3_9100_Start) && (mapRevNumber <= MapSeries.Map_1_3_9199_End))
            {
                return PanelFirmwareVersionTypes.MAP1_3_9;
            }
            else if ((iMinor == (int)PanelFirmwareVersionMapMajors.MAP1_3) && (mapRevNumber >= MapSeries.Map_1_3_9200_Start) && (mapRevNumber <= MapSeries.Map_1_3_9299_End))
            {
                return PanelFirmwareVersionTypes.MAP1_4_0;
            }
            else if ((iMinor == (int)PanelFirmwareVersionMapMajors.MAP1_3) && (mapRevNumber >= MapSeries.Map_1_3_9300_Start) && (mapRevNumber <= MapSeries.Map_1_3_9349_End))
            {
                return PanelFirmwareVersionTypes.MAP1_4_1;
            }

            else if ((iMinor == (int)PanelFirmwareVersionMapMajors.MAP1_3) && (mapRevNumber >= MapSeries.Map_1_3_9350_Start) && (mapRevNumber <= MapSeries.Map_1_3_9399_End))
            {
                return PanelFirmwareVersionTypes.MAP1_4_1_5;
            }
            else if ((iMinor == (int)PanelFirmwareVersionMapMajors.MAP1_3) && (mapRevNumber >= MapSeries.Map_1_3_9400_Start) && (mapRevNumber <= MapSeries.Map_1_3_9449_End))
            {
                return PanelFirmwareVersionTypes.MAP1_4_1_6;
            }
            else if ((iMinor == (int)PanelFirmwareVersionMapMajors.MAP1_3) && (mapRevNumber >= MapSeries.Map_1_3_9450_Start) && (mapRevNumber <= MapSeries.Map_1_3_9469_End))
            {
                return PanelFirmwareVersionTypes.MAP1_4_1_7;
            }
            else if ((iMinor == (int)PanelFirmwareVersionMapMajors.MAP1_3) && (mapRevNumber >= MapSeries.Map_1_3_9470_Start) && (mapRevNumber <= MapSeries.Map_1_3_9599_End))
            {
                // Thresholds are tested from the highest down. A revision at or above Map_1_3_9575
                // gets MAP1_4_2_7 even though it also passes the lower checks, and anything in
                // this range below Map_1_3_9565 falls back to MAP1_4_2.
                if (mapRevNumber >= MapSeries.Map_1_3_9575)
                {
                    return PanelFirmwareVersionTypes.MAP1_4_2_7;
                }
                else if (mapRevNumber >= MapSeries.Map_1_3_9569)
                {
                    return PanelFirmwareVersionTypes.MAP1_4_2_6;
                }
                else if (mapRevNumber >= MapSeries.Map_1_3_9565)
                {
                    return PanelFirmwareVersionTypes.MAP1_4_2_5;
                }

                return PanelFirmwareVersionTypes.MAP1_4_2;                
            }
            else if ((iMinor == (int)PanelFirmwareVersionMapMajors.MAP1_3) && (mapRevNumber >= MapSeries.Map_1_3_9600_Start) && (mapRevNumber <= MapSeries.Map_1_3_9624_End))
            {
                return PanelFirmwareVersionTypes.MAP1_4_3;
            }
            //for MAP 1.4
            else if (iMinor == (int)PanelFirmwareVersionMapMajors.MAP1_4)
            {
                // A MAP1_4 minor has its own chain. The revision ranges named for 1.5 sit inside
                // it, so they are reached only when the minor digit matches MAP1_4.
                if ((mapRevNumber >= MapSeries.Map_1_4_0_Start) && (mapRevNumber <= MapSeries.Map_1_4_25_End))
                {
                    return PanelFirmwareVersionTypes.MAP1_4_3;
                }
                else if ((mapRevNumber >= MapSeries.Map_1_4_26_Start) && (mapRevNumber <= MapSeries.Map_1_4_49_End))
                {
                    return PanelFirmwareVersionTypes.MAP1_4_4;
                }
                else if ((mapRevNumber >= MapSeries.Map_1_4_50_Start) && (mapRevNumber <= MapSeries.Map_1_4_70_End))
                {
                    return PanelFirmwareVersionTypes.MAP1_4_5;
                }
                else if ((mapRevNumber >= MapSeries.Map_1_4_71_Start) && (mapRevNumber <= MapSeries.Map_1_4_90_End))
                {
                    return PanelFirmwareVersionTypes.MAP1_4_6;
                }
                else if ((mapRevNumber >= MapSeries.Map_1_4_91_Start) && (mapRevNumber <= MapSeries.Map_1_4_110_End))
                {
                    return PanelFirmwareVersionTypes.MAP1_4_7;
                }
                else if ((mapRevNumber >= MapSeries.Map_1_4_111_Start) && (mapRevNumber <= MapSeries.Map_1_4_120_End))
                {
                    return PanelFirmwareVersionTypes.MAP1_4_8;
                }
                else if ((mapRevNumber >= MapSeries.Map_1_4_121_Start) && (mapRevNumber <= MapSeries.Map_1_4_140_End))
                {
                    return PanelFirmwareVersionTypes.MAP1_4_9;
                }
                else if ((mapRevNumber >= MapSeries.Map_1_5_141_Start) && (mapRevNumber <= MapSeries.Map_1_5_169_End))
                {
                    return PanelFirmwareVersionTypes.MAP1_5_0;
                }
                else if ((mapRevNumber >= MapSeries.Map_1_5_171_Start) && (mapRevNumber <= MapSeries.Map_1_5_190_End))
                {
                    return PanelFirmwareVersionTypes.MAP1_5_1;
                }
                else if ((mapRevNumber >= MapSeries.Map_1_5_191_Start) && (mapRevNumber <= MapSeries.Map_1_5_210_End))
                {
                    return PanelFirmwareVersionTypes.MAP1_5_2;
                }
                else if ((mapRevNumber >= MapSeries.Map_1_5_211_Start) && (mapRevNumber <= MapSeries.Map_1_5_220_End))
                {
                    return PanelFirmwareVersionTypes.MAP1_5_3;
                }
                else if ((mapRevNumber >= MapSeries.Map_1_5_221_Start) && (mapRevNumber <= MapSeries.Map_1_5_240_End))
                {
                    return PanelFirmwareVersionTypes.MAP1_5_4;
                }
                else if ((mapRevNumber >= MapSeries.Map_1_5_241_Start) && (mapRevNumber <= MapSeries.Map_1_5_260_End))
                {
                    return PanelFirmwareVersionTypes.MAP1_5_5;
                }
                else if ((mapRevNumber >= MapSeries.Map_1_5_261_Start) && (mapRevNumber <= MapSeries.Map_1_5_280_End))
                {
                    return PanelFirmwareVersionTypes.MAP1_5_6;
                }
                else if ((mapRevNumber >= MapSeries.Map_1_5_281_Start) && (mapRevNumber <= MapSeries.Map_1_5_300_End))
                {
                    return PanelFirmwareVersionTypes.MAP1_5_7;
                }
                else                
                {
                // Reached by a MAP1_4 minor whose revision is outside every range above.
                return PanelFirmwareVersionTypes.None;
                }                
            }
            else
            {
                // Reached by any other minor digit, including the 0 left when no dot was found
                // past index 0.
                return PanelFirmwareVersionTypes.None;
            }            
        }
    }
}
