/*
 * Collection converter for keypad lists: GetStandardValues offers the connected control centers
 * from ValmemexSession.CurrentPanel, with count display inherited from IxdalinCollectionConverter.
 */
using Ixdalin.VALMEMEX;
using VisualHint.SmartPropertyGrid;
using System.ComponentModel;

namespace Ixdalin.VALMEMEX.Domain
{
    internal class SystemKeypadCollectionConverter : IxdalinCollectionConverter
    {
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return new TypeConverter.StandardValuesCollection(ValmemexSession.CurrentPanel.GetConnectedControlCenterList());
        }
    }
}
