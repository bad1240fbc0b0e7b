/*
 * Converts HolidayFrequencyTypes to and from localized display strings through
 * GlobalizedResourceManager. The IEnumConverter instance methods forward to the static ones, and
 * parsing passes Single as the default.
 */
using Ixdalin.MAP.Core;
using System;

namespace Ixdalin.VALMEMEX.Domain
{
  public class HolidayFrequencyOptions : IEnumConverter
  {
    /// <summary>
    /// A null argument throws on unboxing.
    /// </summary>
    public string ToString(Enum value) => ConvertToString((HolidayFrequencyTypes) (object) value);

    public Enum FromString(string value) => (Enum) ConvertFromString(value);

    public Type GetConvertingType() => typeof (HolidayFrequencyTypes);

    public static string ConvertToString(HolidayFrequencyTypes value) => GlobalizedResourceManager.GetEnumString((Enum) value);

    public static HolidayFrequencyTypes ConvertFromString(string value) => (HolidayFrequencyTypes) GlobalizedResourceManager.GetEnumFromString(value, typeof (HolidayFrequencyOptions), (Enum) HolidayFrequencyTypes.Single);
  }
}
