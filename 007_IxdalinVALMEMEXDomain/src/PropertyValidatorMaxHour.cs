using System;
using System.Text;
using VisualHint.SmartPropertyGrid;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// To handle maximum hour to be entered
    /// </summary>
    public class PropertyValidatorMaxHour : PropertyValidatorBase
    {
        /// <summary>
        /// Rejects times whose hour is MaxHour or later; the limit is exclusive.
        /// </summary>
        private int m_MaxHour;

        /// <summary>
        /// Gets the maximum hour value
        /// </summary>
        public int MaxHour
        {
            get
            {
                return m_MaxHour;
            }
        }

        /// <summary>
        /// Initializes PropertyValidatorMaxHour
        /// </summary>
        /// <param name="maxHour"></param>
        public PropertyValidatorMaxHour(PropertyEnumerator propEnum, int maxHour)
        {
            m_MaxHour = maxHour;
        }

        public PropertyValidatorMaxHour(int maxHour)
        {
            m_MaxHour = maxHour;
        }
        #region IPropertyValidator Members

        /// <summary>
        /// Checks the hour of the entered time
        /// </summary>
        /// <param name="propEnum"></param>
        /// <param name="value"></param>
        /// <param name="modify"></param>
        /// <returns></returns>
        public override bool Check(PropertyEnumerator propEnum, object value, bool modify)
        {
            if (value == null)
                return true;

            bool isValid = true;
            PropertyValidatorBase.Message = string.Empty;
            int valueHour = 0;
            // Values that are not DateTime count as hour 0, so they pass whenever MaxHour is above
            // 0.
            if (value is DateTime)
            {
                valueHour = ((DateTime)value).TimeOfDay.Hours;
            }
            if (valueHour >= MaxHour)
            {
                PropertyValidatorBase.Message = GlobalizedResourceManager.GetString("MaxTimeStringException");
                isValid = false;
            }
            return isValid;
        }

        #endregion
    }
}
