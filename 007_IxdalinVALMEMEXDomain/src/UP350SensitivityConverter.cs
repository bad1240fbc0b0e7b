/*
 * Ties the shared drop-down converter to UP350SensitivityOptions by returning that type from
 * ConverterType.
 */
using System;

namespace Ixdalin.VALMEMEX.Domain
{
    internal class UP350SensitivityConverter : DropDownConverter
    {
        #region Overrides

        public override Type ConverterType
        {
            get { return typeof(UP350SensitivityOptions); }
        }

        #endregion
    }
}
