/*
 * Ties the shared drop-down converter to NKS100IntegrationOptions by returning that type from
 * ConverterType.
 */
using System;

namespace Ixdalin.VALMEMEX.Domain
{
    internal class NKS100IntegrationConverter : DropDownConverter
    {
        #region Overrides

        public override Type ConverterType
        {
            get { return typeof(NKS100IntegrationOptions); }
        }

        #endregion
    }
}
