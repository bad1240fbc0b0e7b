using System;
using System.ComponentModel;
using System.Globalization;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Convert between a string representation of a DayModel and a DayModel instance.
    /// </summary>
    class DayModelConverter : IxdalinTypeConverter
    {
        /// <summary>
        /// Converts the given value object to the type of this converter, using the specified context and culture information.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context. Not used in this implementation.</param>
        /// <param name="info">The System.Globalization.CultureInfo to use as the current culture. Not used in this implementation.</param>
        /// <param name="value">The System.Object to convert. In this implementation only a string is supported.</param>
        /// <returns>If parameter value is a string, returns an instance of DayModel.Else returns the result of the base convert.</returns>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo info, object value)
        {
            // A string is matched against each DayModel's display text, so renaming or
            // relocalising a DayModel changes which string selects it.
            if (value is string)
            {
                // Find returns null when no DayModel matches, so an unknown string clears the
                // property instead of failing. Only the current panel's list is searched.
                return ValmemexSession.CurrentPanel.DayModelListPP.Find(delegate(DayModel dm) { return dm.ToString() == value.ToString(); });
            }
            return base.ConvertFrom(context, info, value);
        }

        /// <summary>
        /// Returns a collection of standard values for the data type this type converter is designed for.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context. Not used in this implementation.</param>
        /// <returns>A StandardValuesCollection that holds a standard set of valid values. This implementation always returns a collection of available DayModels.</returns>
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // The list comes from whichever panel is current when the grid opens the drop-down,
            // not from the edited object's own panel.
            return new StandardValuesCollection(ValmemexSession.CurrentPanel.DayModelListPP);
        }

        /// <summary>
        /// Returns a collection of standard values for the data type this type converter is designed for.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context. Not used in this implementation.</param>
        /// <returns>true if the collection returned from GetStandardValues is an exclusive list of possible values; otherwise, false. This implementation always returns true.</returns>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // Exclusive, so the grid offers a fixed drop-down and typed text is limited to these
            // entries.
            return true;
        }
    }
}
