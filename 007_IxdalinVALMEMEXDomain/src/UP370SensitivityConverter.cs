/*
 * Ties the shared drop-down converter to UP370SensitivityOptions by returning that type from
 * ConverterType.
 */
using System;

namespace Ixdalin.VALMEMEX.Domain
{
    internal class UP370SensitivityConverter : DropDownConverter
    {
        #region Overrides

        public override Type ConverterType
        {
            get { return typeof(UP370SensitivityOptions); }
        }

        #endregion
    }
}
