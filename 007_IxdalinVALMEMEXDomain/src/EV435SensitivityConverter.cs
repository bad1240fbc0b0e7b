/*
 * Ties the shared drop-down converter to EV435SensitivityOptions by returning that type from
 * ConverterType.
 */
using System;

namespace Ixdalin.VALMEMEX.Domain
{
    internal class EV435SensitivityConverter : DropDownConverter
    {
        #region Overrides

        public override Type ConverterType
        {
            get { return typeof(EV435SensitivityOptions); }
        }

        #endregion
    }
}
