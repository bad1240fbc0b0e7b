/*
 * Two converters supply dropdown value lists from the session's current panel. One returns the
 * panel's holiday list unchanged. The other keeps only the panel's point devices that are not
 * holdup, duress or fire points and are not inside a BlocklockUnit.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms.Design;


namespace Ixdalin.VALMEMEX.Domain
{
    #region HolidayCollectionConverter
    class HolidayCollectionConverter : EditButtonConverter
    {
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return new TypeConverter.StandardValuesCollection(ValmemexSession.CurrentPanel.HolidayListPP);
        }
    }
    #endregion

    #region InternalProgramsConverter
    class InternalProgramsConverter : IxdalinCollectionConverter
    {
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            List<Device> deviceList = new List<Device>();
            // When there is no current panel, the list stays empty and an empty collection is
            // returned.
            if (ValmemexSession.CurrentPanel != null)
            {
                foreach (PointDevice device in ValmemexSession.CurrentPanel.DeviceListPP.FindAll(delegate(Device d)
                {
                    // A device with no container passes this check. A device whose container is a
                    // BlocklockUnit is excluded.
                    return d is PointDevice && (d as PointDevice).PointType != PointTypes.Holdup && (d as PointDevice).PointType != PointTypes.Duress && (d as PointDevice).PointType != PointTypes.Fire 
                        && ((d as PointDevice).DeviceContainer == null || ((d as PointDevice).DeviceContainer != null && (!((d as PointDevice).DeviceContainer is BlocklockUnit))));
                   }))
                    deviceList.Add(device);
            }
            return new TypeConverter.StandardValuesCollection(deviceList);
        }
    }
    #endregion
}
