/*
 * Converts SmartkeyArmAuthorityTypes to and from localized display strings through
 * GlobalizedResourceManager, with the IEnumConverter instance methods forwarding to the static
 * ones. Parsing passes DefaultValue as its default. IsValidEnumValue accepts only
 * ArmingAndDelimitedDisarming and KeyPressAndArmingWithCode.
 */
using Ixdalin.MAP.Core;
using System;

namespace Ixdalin.VALMEMEX.Domain
{
  public class SmartkeyArmAuthorityOptions : IEnumConverter
  {
    public string ToString(Enum value) => ConvertToString((SmartkeyArmAuthorityTypes) (object) value);

    public Enum FromString(string value) => (Enum) ConvertFromString(value);

    public Type GetConvertingType() => typeof (SmartkeyArmAuthorityTypes);

    public static string ConvertToString(SmartkeyArmAuthorityTypes value) => GlobalizedResourceManager.GetEnumString((Enum) value);

    public static SmartkeyArmAuthorityTypes ConvertFromString(string value) => (SmartkeyArmAuthorityTypes) GlobalizedResourceManager.GetEnumFromString(value, typeof (SmartkeyArmAuthorityOptions), (Enum) SmartkeyArmAuthorityOptions.DefaultValue);

    /// <summary>
    /// Any other value returns false, including an undefined number cast to the enum. DefaultValue
    /// itself passes.
    /// </summary>
    public static bool IsValidEnumValue(SmartkeyArmAuthorityTypes value)
    {
      bool flag = false;
      switch (value)
      {
        case SmartkeyArmAuthorityTypes.ArmingAndDelimitedDisarming:
        case SmartkeyArmAuthorityTypes.KeyPressAndArmingWithCode:
          flag = true;
          break;
      }
      return flag;
    }

    public static SmartkeyArmAuthorityTypes DefaultValue => SmartkeyArmAuthorityTypes.ArmingAndDelimitedDisarming;
  }
}
