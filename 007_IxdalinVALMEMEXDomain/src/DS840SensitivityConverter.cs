/*
 * Ties the shared drop-down converter to DS840SensitivityOptions by returning that type from
 * ConverterType.
 */
using System;

namespace Ixdalin.VALMEMEX.Domain
{
    internal class DS840SensitivityConverter : DropDownConverter
    {
        #region Overrides

        public override Type ConverterType
        {
            get { return typeof(DS840SensitivityOptions); }
        }

        #endregion
    }
}
