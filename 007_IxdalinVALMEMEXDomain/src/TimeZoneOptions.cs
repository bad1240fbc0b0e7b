/*
 * Converts TimeZoneTypes to and from localized display strings through GlobalizedResourceManager,
 * and to and from config strings that are IANA time zone database names such as "Europe/Paris".
 * The IEnumConverter instance methods forward to the static helpers. ConvertToConfigString and
 * ConvertFromConfigString pair each of the 22 named members with one name, so any of them survives
 * a write and a read unchanged. Every fallback, in display parsing and in both config methods, is
 * Europe_Berlin.
 */
using System;

namespace Ixdalin.VALMEMEX.Domain
{
  public class TimeZoneOptions : IEnumConverter
  {
    /// <summary>
    /// These are the config names for the 22 zones. Both config methods below repeat them as
    /// literals, so adding or renaming a zone means editing the constant, the switch case and the
    /// matching if.
    /// </summary>
    private const string US_Eastern = "US/Eastern";
    private const string Europe_Berlin = "Europe/Berlin";
    private const string Europe_Vienna = "Europe/Vienna";
    private const string Europe_Vaduz = "Europe/Vaduz";
    private const string Europe_Zurich = "Europe/Zurich";
    private const string Europe_Paris = "Europe/Paris";
    private const string Europe_Brussels = "Europe/Brussels";
    private const string Europe_Luxembourg = "Europe/Luxembourg";
    private const string Europe_Monaco = "Europe/Monaco";
    private const string Europe_Amsterdam = "Europe/Amsterdam";
    private const string Europe_Budapest = "Europe/Budapest";
    private const string Europe_Warsaw = "Europe/Warsaw";
    private const string Europe_Rome = "Europe/Rome";
    private const string Europe_Moscow = "Europe/Moscow";
    private const string Europe_Minsk = "Europe/Minsk";
    private const string Europe_Madrid = "Europe/Madrid";
    private const string Europe_Lisbon = "Europe/Lisbon";
    private const string Europe_Riga = "Europe/Riga";
    private const string Europe_Prague = "Europe/Prague";
    private const string Asia_Almaty = "Asia/Almaty";
    private const string Asia_Bishkek = "Asia/Bishkek";
    private const string Asia_Kolkata = "Asia/Kolkata";

    /// <summary>
    /// Unboxing a null argument throws NullReferenceException before GlobalizedResourceManager is
    /// reached.
    /// </summary>
    public string ToString(Enum value) => ConvertToString((TimeZoneTypes) (object) value);

    public Enum FromString(string value) => (Enum) ConvertFromString(value);

    public Type GetConvertingType() => typeof (TimeZoneTypes);

    public static string ConvertToString(TimeZoneTypes value) => GlobalizedResourceManager.GetEnumString((Enum) value);

    /// <summary>
    /// Display parsing hands over typeof(TimeZoneOptions) and Europe_Berlin as the default, the
    /// same zone the config methods fall back to.
    /// </summary>
    public static TimeZoneTypes ConvertFromString(string value) => (TimeZoneTypes) GlobalizedResourceManager.GetEnumFromString(value, typeof (TimeZoneOptions), (Enum) TimeZoneTypes.Europe_Berlin);

    /// <summary>
    /// Each named member maps to exactly one name. An undefined number such as (TimeZoneTypes)999
    /// hits default and is written as "Europe/Berlin", so reading it back yields Europe_Berlin, not
    /// the original value.
    /// </summary>
    public static string ConvertToConfigString(TimeZoneTypes value)
    {
      switch (value)
      {
        case TimeZoneTypes.US_Eastern:
          return "US/Eastern";
        case TimeZoneTypes.Europe_Berlin:
          return "Europe/Berlin";
        case TimeZoneTypes.Europe_Vienna:
          return "Europe/Vienna";
        case TimeZoneTypes.Europe_Vaduz:
          return "Europe/Vaduz";
        case TimeZoneTypes.Europe_Zurich:
          return "Europe/Zurich";
        case TimeZoneTypes.Europe_Paris:
          return "Europe/Paris";
        case TimeZoneTypes.Europe_Brussels:
          return "Europe/Brussels";
        case TimeZoneTypes.Europe_Luxembourg:
          return "Europe/Luxembourg";
        case TimeZoneTypes.Europe_Monaco:
          return "Europe/Monaco";
        case TimeZoneTypes.Europe_Amsterdam:
          return "Europe/Amsterdam";
        case TimeZoneTypes.Europe_Budapest:
          return "Europe/Budapest";
        case TimeZoneTypes.Europe_Warsaw:
          return "Europe/Warsaw";
        case TimeZoneTypes.Europe_Rome:
          return "Europe/Rome";
        case TimeZoneTypes.Europe_Moscow:
          return "Europe/Moscow";
        case TimeZoneTypes.Europe_Minsk:
          return "Europe/Minsk";
        case TimeZoneTypes.Europe_Madrid:
          return "Europe/Madrid";
        case TimeZoneTypes.Europe_Lisbon:
          return "Europe/Lisbon";
        case TimeZoneTypes.Europe_Riga:
          return "Europe/Riga";
        case TimeZoneTypes.Europe_Prague:
          return "Europe/Prague";
        case TimeZoneTypes.Asia_Almaty:
          return "Asia/Almaty";
        case TimeZoneTypes.Asia_Bishkek:
          return "Asia/Bishkek";
        case TimeZoneTypes.Asia_Kolkata:
          return "Asia/Kolkata";
        // Keep this fallback equal to the one at the end of ConvertFromConfigString, so unknown
        // values settle on the same zone in both directions.
        default:
          return "Europe/Berlin";
      }
    }

    /// <summary>
    /// Names are compared one after another, ordinally and case-sensitively, until one matches.
    /// "Europe/Rome" returns Europe_Rome on the 13th test, while "europe/rome", "Europe/London", ""
    /// and null all return Europe_Berlin.
    /// </summary>
    public static TimeZoneTypes ConvertFromConfigString(string value)
    {
      string str = value;
      // A null string skips all 22 comparisons and lands on the Europe_Berlin fallback below.
      if ((object) str != null)
      {
        if (str == "US/Eastern")
          return TimeZoneTypes.US_Eastern;
        if (str == "Europe/Berlin")
          return TimeZoneTypes.Europe_Berlin;
        if (str == "Europe/Vienna")
          return TimeZoneTypes.Europe_Vienna;
        if (str == "Europe/Vaduz")
          return TimeZoneTypes.Europe_Vaduz;
        if (str == "Europe/Zurich")
          return TimeZoneTypes.Europe_Zurich;
        if (str == "Europe/Paris")
          return TimeZoneTypes.Europe_Paris;
        if (str == "Europe/Brussels")
          return TimeZoneTypes.Europe_Brussels;
        if (str == "Europe/Luxembourg")
          return TimeZoneTypes.Europe_Luxembourg;
        if (str == "Europe/Monaco")
          return TimeZoneTypes.Europe_Monaco;
        if (str == "Europe/Amsterdam")
          return TimeZoneTypes.Europe_Amsterdam;
        if (str == "Europe/Budapest")
          return TimeZoneTypes.Europe_Budapest;
        if (str == "Europe/Warsaw")
          return TimeZoneTypes.Europe_Warsaw;
        if (str == "Europe/Rome")
          return TimeZoneTypes.Europe_Rome;
        if (str == "Europe/Moscow")
          return TimeZoneTypes.Europe_Moscow;
        if (str == "Europe/Minsk")
          return TimeZoneTypes.Europe_Minsk;
        if (str == "Europe/Madrid")
          return TimeZoneTypes.Europe_Madrid;
        if (str == "Europe/Lisbon")
          return TimeZoneTypes.Europe_Lisbon;
        if (str == "Europe/Riga")
          return TimeZoneTypes.Europe_Riga;
        if (str == "Europe/Prague")
          return TimeZoneTypes.Europe_Prague;
        if (str == "Asia/Almaty")
          return TimeZoneTypes.Asia_Almaty;
        if (str == "Asia/Bishkek")
          return TimeZoneTypes.Asia_Bishkek;
        if (str == "Asia/Kolkata")
          return TimeZoneTypes.Asia_Kolkata;
      }
      // This line is reached for null and for any name not listed above, including other valid
      // time zone database names.
      return TimeZoneTypes.Europe_Berlin;
    }
  }
}
