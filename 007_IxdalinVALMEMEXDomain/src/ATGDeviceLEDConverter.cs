/*
 * Supplies the drop-down choices for the green, red and yellow LED list properties of an ATG420
 * device shown in a property grid. Any other property name gets null, which means no standard
 * list.
 */
using System.Collections.Generic;
using System.ComponentModel;
using log4net;

namespace Ixdalin.VALMEMEX.Domain
{
    // VisualHint Requires all converters have an empty constructor
    internal class ATGDeviceLEDConverter : IxdalinCollectionConverter
    {
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // For these three properties the list is the same: the first device connected to each
            // occupied port, in port order.
            if (context.PropertyDescriptor.Name == "GreenLEDListPP" || context.PropertyDescriptor.Name == "RedLEDListPP" || context.PropertyDescriptor.Name == "YellowLEDListPP")
            {
                ATG420Device thisAtg420Device = (context.Instance as ATG420Device);
                List<LEDOutputDeviceforATG420> ledList = new List<LEDOutputDeviceforATG420>();
                    foreach (Port port in thisAtg420Device.PortListPP)
                    {
                        if (port.ConnectedDeviceList.Count > 0)
                            {
                            // The as-cast gives null when a port's first device is not an LED
                            // output device, so such a port adds a null entry to the list instead
                            // of being skipped.
                            LEDOutputDeviceforATG420 led = port.ConnectedDeviceList[0] as LEDOutputDeviceforATG420;
                             ledList.Add(led);
                            }
                    }
                    
                return new StandardValuesCollection(ledList);
            }
            else
            {
                return null;
            }
        }
    }

}
