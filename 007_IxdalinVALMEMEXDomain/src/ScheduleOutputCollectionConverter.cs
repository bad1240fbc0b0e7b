/*
 * Supplies the drop-down list of outputs for schedule slots by filtering the current panel's
 * connected devices down to permitted outputs.
 */
using System.ComponentModel;
using Ixdalin.Utilities;

namespace Ixdalin.VALMEMEX.Domain
{
    internal class ScheduleOutputCollectionConverter : IxdalinCollectionConverter
    {
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            //1425098 Limited output devices in schedule time slot element
            return new StandardValuesCollection(ValmemexSession.CurrentPanel.GetConnectedDeviceList().FindAll(d =>
            { bool isValid = false;
                // An OutputDevice counts only when it is connected. Even then it is excluded if it
                // is wired to a SystemKeypadDevice, or to a PowerSupplyDevice point whose
                // StaticIdentifier is one of the two listed.
                if (d is OutputDevice && (d as OutputDevice).ConnectedTo != null)
                {
                    if (((d as OutputDevice).ConnectedTo.ParentDevice is PowerSupplyDevice && ((d as OutputDevice).ConnectedTo.StaticIdentifier == "0x0D0005" || (d as OutputDevice).ConnectedTo.StaticIdentifier == "0x0D0006")
                        || (d as OutputDevice).ConnectedTo.ParentDevice is SystemKeypadDevice)) //Jira 8683 Schedule elements cannot support tDLC2 system power and SystemKeypadDevice outputs
                    {
                        isValid = false;
                    }
                    else
                    {
                        isValid = true;
                    }
                }
                else if (d is VirtualOutputDevice) //Virtual outputs are valid options
                {
                    isValid = true;
                }
                // Every candidate except a VirtualOutputDevice must also pass
                // ConfigBusinessRules.IncludeDeviceInMHF. An OutputDevice whose ConnectedTo is
                // null is kept only if it is also a VirtualOutputDevice.
                return (isValid &&
                    (ConfigBusinessRules.IncludeDeviceInMHF(d) || d is VirtualOutputDevice)); }));
        }
    }
}
