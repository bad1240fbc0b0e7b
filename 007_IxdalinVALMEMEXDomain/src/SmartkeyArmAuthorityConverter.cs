/*
 * Drop-down converter that reports SmartkeyArmAuthorityOptions as its converter type.
 */
using System;

namespace Ixdalin.VALMEMEX.Domain
{
  internal class SmartkeyArmAuthorityConverter : DropDownConverter
  {
    public override Type ConverterType => typeof (SmartkeyArmAuthorityOptions);
  }
}
