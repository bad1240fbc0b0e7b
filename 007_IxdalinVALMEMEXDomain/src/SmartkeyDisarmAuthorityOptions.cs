/*
 * Converts SmartkeyDisarmAuthorityTypes to and from localized display strings through
 * GlobalizedResourceManager, and the IEnumConverter instance methods forward to the static ones.
 * Parsing passes DefaultValue, SetDisarmingModeOffOrArmingMode, as its default. IsValidEnumValue
 * admits a fixed set of five members.
 */
using Ixdalin.MAP.Core;
using System;

namespace Ixdalin.VALMEMEX.Domain
{
  public class SmartkeyDisarmAuthorityOptions : IEnumConverter
  {
    public string ToString(Enum value) => ConvertToString((SmartkeyDisarmAuthorityTypes) (object) value);

    public Enum FromString(string value) => (Enum) ConvertFromString(value);

    public Type GetConvertingType() => typeof (SmartkeyDisarmAuthorityTypes);

    public static string ConvertToString(SmartkeyDisarmAuthorityTypes value) => GlobalizedResourceManager.GetEnumString((Enum) value);

    public static SmartkeyDisarmAuthorityTypes ConvertFromString(string value) => (SmartkeyDisarmAuthorityTypes) GlobalizedResourceManager.GetEnumFromString(value, typeof (SmartkeyDisarmAuthorityOptions), (Enum) SmartkeyDisarmAuthorityOptions.DefaultValue);

    /// <summary>
    /// The five cases share one body. Any value not listed, including an undefined number, leaves
    /// flag false. DefaultValue is in the list, so it always passes.
    /// </summary>
    public static bool IsValidEnumValue(SmartkeyDisarmAuthorityTypes value)
    {
      bool flag = false;
      switch (value)
      {
        case SmartkeyDisarmAuthorityTypes.ArmingAndDelimitedDisarming:
        case SmartkeyDisarmAuthorityTypes.KeyPressAndArmingWithCode:
        case SmartkeyDisarmAuthorityTypes.UnlockAndArming:
        case SmartkeyDisarmAuthorityTypes.SetDisarmingModeOffOrArmingMode:
        case SmartkeyDisarmAuthorityTypes.DenyDelimitedDisarming:
          flag = true;
          break;
      }
      return flag;
    }

    public static SmartkeyDisarmAuthorityTypes DefaultValue => SmartkeyDisarmAuthorityTypes.SetDisarmingModeOffOrArmingMode;
  }
}
