/*
 * Collection converter for area lists: GetStandardValues offers every area from
 * ValmemexSession.CurrentPanel.GetAllAreaSortedList, and the display text comes from the base
 * class.
 */
using Ixdalin.VALMEMEX;
using VisualHint.SmartPropertyGrid;
using System.ComponentModel;

namespace Ixdalin.VALMEMEX.Domain
{
    internal class AreaCollectionConverter : IxdalinCollectionConverter
    {
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return new TypeConverter.StandardValuesCollection(ValmemexSession.CurrentPanel.GetAllAreaSortedList());
        }
    }
}
