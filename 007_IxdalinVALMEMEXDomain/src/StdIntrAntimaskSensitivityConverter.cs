/*
 * Ties the shared drop-down converter to StdIntrAntimaskSensitivityOptions by returning that type
 * from ConverterType.
 */
using System;

namespace Ixdalin.VALMEMEX.Domain
{
    internal class StdIntrAntimaskSensitivityConverter : DropDownConverter
    {
        #region Overrides

        public override Type ConverterType
        {
            get { return typeof(StdIntrAntimaskSensitivityOptions); }
        }

        #endregion
    }
}
