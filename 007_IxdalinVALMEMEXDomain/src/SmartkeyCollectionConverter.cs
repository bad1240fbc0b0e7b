using System.ComponentModel;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Collection of SmartkeyCollection.
    /// </summary>
    class SmartkeyCollectionConverter : IxdalinCollectionConverter
    {
        /// <summary>
        /// Returns the standard collection of values.
        /// </summary>
        /// <param name="context">Context.</param>
        /// <returns>Standard values list.</returns>
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {

            // The choices are limited to the smartkeys connected on the current panel.
            StandardValuesCollection values = new StandardValuesCollection(
                ValmemexSession.CurrentPanel.GetConnectedSmartkeyList());

            return values;
        }
    }
}
