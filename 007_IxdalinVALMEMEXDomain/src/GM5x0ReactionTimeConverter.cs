/*
 * Ties the shared drop-down converter to GM5x0ReactionTimeOptions by returning that type from
 * ConverterType.
 */
using System;

namespace Ixdalin.VALMEMEX.Domain
{
    internal class GM5x0ReactionTimeConverter : DropDownConverter
    {
        #region Overrides

        public override Type ConverterType
        {
            get { return typeof(GM5x0ReactionTimeOptions); }
        }

        #endregion
    }
}
