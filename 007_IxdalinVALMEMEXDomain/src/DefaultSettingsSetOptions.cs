/*
 * Maps DefaultSettingsSetTypes to localized display strings through GlobalizedResourceManager and
 * to the config spellings "Default", "VdS" and "En50131Grade3". The IEnumConverter instance
 * methods forward to the static ones. Both config methods fall back to Default, so an unknown
 * value that is written and read again comes back as Default.
 */
using System;

namespace Ixdalin.VALMEMEX.Domain
{
  public class DefaultSettingsSetOptions : IEnumConverter
  {
    /// <summary>
    /// The same spellings appear as literals in both config methods below, so a change must be made
    /// in all three places.
    /// </summary>
    private const string DEFAULT = "Default";
    private const string VDS = "VdS";
    private const string EN50131GRADE3 = "En50131Grade3";

    public string ToString(Enum value) => ConvertToString((DefaultSettingsSetTypes)(object)value);

    public Enum FromString(string value) => (Enum) ConvertFromString(value);

    public Type GetConvertingType() => typeof (DefaultSettingsSetTypes);

    public static string ConvertToString(DefaultSettingsSetTypes value) => GlobalizedResourceManager.GetEnumString((Enum)value);

    public static DefaultSettingsSetTypes ConvertFromString(string value) => (DefaultSettingsSetTypes) GlobalizedResourceManager.GetEnumFromString(value, typeof (DefaultSettingsSetOptions), (Enum) DefaultSettingsSetTypes.Default);

    public static string ConvertToConfigString(DefaultSettingsSetTypes value)
    {
      switch (value)
      {
        case DefaultSettingsSetTypes.Default:
          return "Default";
        case DefaultSettingsSetTypes.VdS:
          return "VdS";
        case DefaultSettingsSetTypes.En50131Grade3:
          return "En50131Grade3";
        default:
          return "Default";
      }
    }

    /// <summary>
    /// Matching is case-sensitive: "vds", "" or null returns Default, and only the exact "VdS"
    /// returns VdS.
    /// </summary>
    public static DefaultSettingsSetTypes ConvertFromConfigString(string value)
    {
      string str = value;
      if ((object) str != null)
      {
        if (str == "Default")
          return DefaultSettingsSetTypes.Default;
        if (str == "VdS")
          return DefaultSettingsSetTypes.VdS;
        if (str == "En50131Grade3")
          return DefaultSettingsSetTypes.En50131Grade3;
      }
      return DefaultSettingsSetTypes.Default;
    }
  }
}
