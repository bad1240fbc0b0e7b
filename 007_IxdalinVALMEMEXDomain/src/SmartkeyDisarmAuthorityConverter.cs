/*
 * Drop-down converter that reports SmartkeyDisarmAuthorityOptions as its converter type.
 */
using System;

namespace Ixdalin.VALMEMEX.Domain
{
  internal class SmartkeyDisarmAuthorityConverter : DropDownConverter
  {
    public override Type ConverterType => typeof (SmartkeyDisarmAuthorityOptions);
  }
}
