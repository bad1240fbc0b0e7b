/*
 * Ties the shared drop-down converter to LanguageOptions through the ConverterType override.
 */
using System;

namespace Ixdalin.VALMEMEX.Domain
{
    internal class LanguageConverter : DropDownConverter
    {
        #region Overrides

        public override Type ConverterType
        {
            get { return typeof(LanguageOptions); }
        }

        #endregion
    }
}
