/*
 * Ties the shared drop-down converter to UserLanguageOptions through the ConverterType override.
 */
using System;

namespace Ixdalin.VALMEMEX.Domain
{
    public class UserLanguageConverter : DropDownConverter
    {
        #region Overrides

        public override Type ConverterType
        {
            get { return typeof(UserLanguageOptions); }
        }

        #endregion
    }
}
