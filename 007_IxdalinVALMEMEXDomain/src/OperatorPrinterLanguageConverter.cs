/*
 * Ties the shared drop-down converter to OperatorPrinterLanguageOptions by returning that type
 * from ConverterType.
 */
using System;

namespace Ixdalin.VALMEMEX.Domain
{
    internal class OperatorPrinterLanguageConverter : DropDownConverter
    {
        #region Overrides

        public override Type ConverterType
        {
            get { return typeof(OperatorPrinterLanguageOptions); }
        }

        #endregion
    }
}
