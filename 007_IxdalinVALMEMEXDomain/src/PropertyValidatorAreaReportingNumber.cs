/*
 * Validates an area reporting number in the property grid. A null value passes, a value must lie
 * in 1 to 500, and a number already used by an area of the current panel is rejected with a
 * message naming the first free number. The shared Message is cleared first, so a passing value
 * leaves no stale text.
 */
#region Using

using VisualHint.SmartPropertyGrid;

#endregion

namespace Ixdalin.VALMEMEX.Domain
{
    public class PropertyValidatorAreaReportingNumber : PropertyValidatorBase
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

            int areaReportingNumber = (int)value;
            // For example, 0 or 501 fail here, and the entered value is placed into the message.
            if ((areaReportingNumber > 500) || (areaReportingNumber <= 0))
            {
                PropertyValidatorBase.Message = string.Format(GlobalizedResourceManager.GetString("MaximumAreaCanBeAddedException"), value);
                isValid = false;
            }
            else if (ValmemexSession.CurrentPanel != null)
            {
                if (ValmemexSession.CurrentPanel.GetAllAreaList().Find(a => a.AreaReportingNumber == areaReportingNumber) != null)
                {
                    int freeAreaReportingNo = ValmemexSession.CurrentPanel.GenerateFirstAvaiableAreaReportingNumber();
                    IPReceiver protocol2wayIP = ValmemexSession.CurrentPanel.IPCommunicator.IPReceiverListPP
                        .Find(receiver1 => receiver1.IPCProtocolFormat == IPCProtocolFormatTypes.Contact_ID);

                    // The only duplicate accepted is 500, and only when the first free number
                    // reported is also 500.
                    if (!((areaReportingNumber == 500) && (freeAreaReportingNo == 500)))
                    {
                        PropertyValidatorBase.Message = string.Format(GlobalizedResourceManager.GetString("AreaSIIDDuplicateException"), freeAreaReportingNo);
                        isValid = false;
                    }
                }
            }
            return isValid;
        }

        #endregion
    }
}
