/*
 * Converts CaldelioOutputPatternTypes values in two ways: to and from localized display strings
 * through GlobalizedResourceManager, and to and from fixed lowercase config spellings. The
 * IEnumConverter instance methods forward to the static helpers. The config pair round-trips each
 * of the three named members, and anything it doesn't recognize ends up as None.
 */
using System;

namespace Ixdalin.VALMEMEX.Domain
{
  public class CaldelioOutputPatternOptions : IEnumConverter
  {
    /// <summary>
    /// Unboxing a null argument throws NullReferenceException.
    /// </summary>
    public string ToString(Enum value) => ConvertToString((CaldelioOutputPatternTypes) (object) value);

    public Enum FromString(string value) => (Enum) ConvertFromString(value);

    public Type GetConvertingType() => typeof (CaldelioOutputPatternTypes);

    public static string ConvertToString(CaldelioOutputPatternTypes value) => GlobalizedResourceManager.GetEnumString((Enum) value);

    public static CaldelioOutputPatternTypes ConvertFromString(string value) => (CaldelioOutputPatternTypes) GlobalizedResourceManager.GetEnumFromString(value, typeof (CaldelioOutputPatternOptions), (Enum) CaldelioOutputPatternTypes.None);

    /// <summary>
    /// An undefined numeric value such as (CaldelioOutputPatternTypes)99 reaches default and is
    /// written as "none".
    /// </summary>
    public static string ConvertToConfigString(CaldelioOutputPatternTypes value)
    {
      switch (value)
      {
        case CaldelioOutputPatternTypes.None:
          return "none";
        case CaldelioOutputPatternTypes.ShortTime:
          return "shortTime";
        case CaldelioOutputPatternTypes.Steady:
          return "steady";
        default:
          return "none";
      }
    }

    /// <summary>
    /// Matching is ordinal and case-sensitive: "steady" gives Steady, but "Steady", "" or null
    /// gives None.
    /// </summary>
    public static CaldelioOutputPatternTypes ConvertFromConfigString(string value)
    {
      string str = value;
      if ((object) str != null)
      {
        if (str == "none")
          return CaldelioOutputPatternTypes.None;
        if (str == "shortTime")
          return CaldelioOutputPatternTypes.ShortTime;
        if (str == "steady")
          return CaldelioOutputPatternTypes.Steady;
      }
      return CaldelioOutputPatternTypes.None;
    }
  }
}
