/*
 * Drop-down converter that reports CaldelioOutputPatternOptions as its converter type.
 */
using System;

namespace Ixdalin.VALMEMEX.Domain
{
  internal class CaldelioOutputPatternConverter : DropDownConverter
  {
    public override Type ConverterType => typeof (CaldelioOutputPatternOptions);
  }
}
