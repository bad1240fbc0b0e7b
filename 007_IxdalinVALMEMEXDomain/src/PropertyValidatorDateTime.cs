/*
 * Accepts dates from 1 January 1969 to 31 December 2036 inclusive for a property grid value. A
 * null value passes, and so does text that does not parse as a date. On failure, the message shows
 * the value, the property's display name and both limits.
 */
#region Using

using System;
using VisualHint.SmartPropertyGrid;

#endregion

namespace Ixdalin.VALMEMEX.Domain
{
	/// <summary>
	/// This class defines the valid range of DateTime values
	/// </summary>
	public class PropertyValidatorDateTime : PropertyValidatorBase
	{
		private DateTime m_MaxYear = new DateTime(2036, 12, 31);
		private DateTime m_MinYear = new DateTime(1969, 1, 1);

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

            DateTime temp;
            bool flag = DateTime.TryParse(value.ToString(), out temp);

            bool isValid = true;

            if (flag)
            {
                // Both bounds fall at midnight, so 31 December 2036 at 10:00 compares later than
                // m_MaxYear and fails.
                if ((DateTime.Compare(temp, this.m_MaxYear) <= 0) && (DateTime.Compare(this.m_MinYear, temp) <= 0))
                {
                    isValid = true;
                }
                else
                {
                    isValid = false;
                }
            }
            if (isValid == false)
            {
                PropertyValidatorBase.Message = string.Format(GlobalizedResourceManager.GetString("MinMaxException"), temp.ToShortDateString(), propEnum.Property.DisplayName, this.m_MinYear.ToShortDateString(), this.m_MaxYear.ToShortDateString());
            }
            else
            {
                PropertyValidatorBase.Message = string.Empty;
            }
            return isValid;
		}

		#endregion
    }
}
