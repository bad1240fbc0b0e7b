/*
 * Ties the shared drop-down converter to StdIntrSensitivityOptions by returning that type from
 * ConverterType.
 */
using System;

namespace Ixdalin.VALMEMEX.Domain
{
    internal class StdIntrSensitivityConverter : DropDownConverter
    {
        #region Overrides

        public override Type ConverterType
        {
            get { return typeof(StdIntrSensitivityOptions); }
        }

        #endregion
    }
}
