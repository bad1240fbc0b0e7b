/*
 * Ties the shared drop-down converter to OperatorPrinterInterfaceTypesOptions by returning that
 * type from ConverterType.
 */
using System;

namespace Ixdalin.VALMEMEX.Domain
{
    internal class OperatorPrinterInterfaceTypesConverter : DropDownConverter
    {
        #region Overrides

        public override Type ConverterType
        {
            get { return typeof(OperatorPrinterInterfaceTypesOptions); }
        }

        #endregion
    }
}
