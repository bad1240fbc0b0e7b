/*
 * Drop-down converter that reports TimeZoneOptions as its converter type.
 */
using System;

namespace Ixdalin.VALMEMEX.Domain
{
  internal class TimeZoneConverter : DropDownConverter
  {
    public override Type ConverterType => typeof (TimeZoneOptions);
  }
}
