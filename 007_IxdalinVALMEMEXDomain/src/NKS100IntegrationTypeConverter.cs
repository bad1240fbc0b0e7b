/*
 * Ties the shared drop-down converter to NKS100IntegrationTypeOptions by returning that type from
 * ConverterType.
 */
using System;

namespace Ixdalin.VALMEMEX.Domain
{
    internal class NKS100IntegrationTypeConverter : DropDownConverter
    {
        #region Overrides

        public override Type ConverterType
        {
            get { return typeof(NKS100IntegrationTypeOptions); }
        }

        #endregion
    }
}
