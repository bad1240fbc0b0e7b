/*
 * Drop-down converter that reports HolidayFrequencyOptions as its converter type.
 */
using System;

namespace Ixdalin.VALMEMEX.Domain
{
  internal class HolidayFrequencyConverter : DropDownConverter
  {
    public override Type ConverterType => typeof (HolidayFrequencyOptions);
  }
}
