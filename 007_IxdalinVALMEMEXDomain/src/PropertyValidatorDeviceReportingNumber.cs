/*
 * Validates a device reporting number. A null value passes, values outside 1 to 1500 fail, and a
 * number already used by a connected device of the current panel fails with a message naming the
 * first free number. The shared Message is reset at the start.
 */
#region Using

using VisualHint.SmartPropertyGrid;

#endregion

namespace Ixdalin.VALMEMEX.Domain
{
    public class PropertyValidatorDeviceReportingNumber : PropertyValidatorBase
    {
        #region IPropertyValidator Members

        /// <summary>
        /// Checks if the value is in acceptable range
        /// </summary>
        /// <param name="value"></param>
        /// <param name="modify"></param>
        /// <returns></returns>
        public override bool Check(PropertyEnumerator propEnum, object value, bool modify)
        {
            if (value == null)
                return true;

            bool isValid = true;
            PropertyValidatorBase.Message = string.Empty;

            int deviceReportingNumber = (int)value;
            if ((deviceReportingNumber > 1500) || (deviceReportingNumber <= 0))
            {
                PropertyValidatorBase.Message = string.Format(GlobalizedResourceManager.GetString("MaximumDeviceReportingNumberException"), value);
                isValid = false;
            }
            else if (ValmemexSession.CurrentPanel != null)
            {
                Device deviceRecieved = ValmemexSession.CurrentPanel.GetConnectedDeviceList().Find(d => d.DeviceReportingNumber == deviceReportingNumber);
                IPReceiver protocol2wayIP = ValmemexSession.CurrentPanel.IPCommunicator.IPReceiverListPP
                    .Find(receiver1 => receiver1.IPCProtocolFormat == IPCProtocolFormatTypes.Contact_ID);
                if (deviceRecieved != null)
                {
                    int freeDeviceReportingNo = ValmemexSession.CurrentPanel.GenerateFirstAvaiableDeviceReportingNumber();
                    // Any duplicate other than 1500 is rejected. A duplicate 1500 passes when the
                    // first free number is also 1500, or when a receiver using the Contact_ID
                    // format exists; otherwise it fails like the others.
                    if ((!((deviceReportingNumber == 1500) && (freeDeviceReportingNo == 1500))) && (protocol2wayIP == null || (deviceReportingNumber != 1500)))
                    {
                        PropertyValidatorBase.Message = string.Format(GlobalizedResourceManager.GetString("DeviceReportingNumberDuplicateException"), freeDeviceReportingNo);
                        isValid = false;
                    }
                }
            }
            return isValid;
        }

        #endregion
    }
}
