/*
 * Ties the shared drop-down converter to UP370AntimaskSensitivityOptions by returning that type
 * from ConverterType.
 */
using System;

namespace Ixdalin.VALMEMEX.Domain
{
    internal class UP370AntimaskSensitivityConverter : DropDownConverter
    {
        #region Overrides

        public override Type ConverterType
        {
            get { return typeof(UP370AntimaskSensitivityOptions); }
        }

        #endregion
    }
}
