/*
 * Ties the shared drop-down converter to OperatorPrinterTypesOptions by returning that type from
 * ConverterType.
 */
using System;

namespace Ixdalin.VALMEMEX.Domain
{
    internal class OperatorPrinterTypesConverter : DropDownConverter
    {
        #region Overrides

        public override Type ConverterType
        {
            get { return typeof(OperatorPrinterTypesOptions); }
        }

        #endregion
    }
}
