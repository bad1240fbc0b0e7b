/*
 * Supplies the drop-down values for a commandable-output collection property: the current panel's
 * connected outputs, filtered to those whose port passes visibility and business-rule checks, plus
 * every virtual output.
 */
using System.ComponentModel;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Provides the outputs that can be commanded.
    /// </summary>
    class CommandableOutputCollectionConverter : IxdalinCollectionConverter
    {
        /// <summary>
        /// Returns the standard collection of values.
        /// </summary>
        /// <param name="context">Context.</param>
        /// <returns>Standard values list.</returns>
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            StandardValuesCollection values = new StandardValuesCollection(
                ValmemexSession.CurrentPanel.GetConnectedOutputList().FindAll(
                    delegate(Device d)
                    {
                        // A device is kept when its connected port exists, is visible, passes
                        // IncludeDeviceInMHF and has neither of the two excluded static
                        // identifiers; a VirtualOutputDevice is kept whatever these checks give.
                        return (d.ConnectedTo != null
                            && d.ConnectedTo.Visible
                            && ConfigBusinessRules.IncludeDeviceInMHF(d)
                            && d.ConnectedTo.StaticIdentifier != "0x0D0005"
                            && d.ConnectedTo.StaticIdentifier != "0x0D0006")
                            || d is VirtualOutputDevice;
                    }));

            return values;
        }
    }
}
