/*
 * Drop-down converter that reports DefaultSettingsSetOptions as its converter type.
 */
using System;

namespace Ixdalin.VALMEMEX.Domain
{
  internal class DefaultSettingsSetConverter : DropDownConverter
  {
    public override Type ConverterType => typeof (DefaultSettingsSetOptions);
  }
}
