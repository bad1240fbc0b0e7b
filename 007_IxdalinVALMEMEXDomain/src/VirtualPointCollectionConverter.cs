/*
 * Offers as standard values the current panel's combined list of virtual points and virtual key
 * switches, unfiltered and read anew on each call.
 */
using System.ComponentModel;

namespace Ixdalin.VALMEMEX.Domain
{
    class VirtualPointCollectionConverter : IxdalinCollectionConverter
    { 
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return new StandardValuesCollection(ValmemexSession.CurrentPanel.GetVirtualPointAndVirtualKeySwitchList());
        }
    }
}
