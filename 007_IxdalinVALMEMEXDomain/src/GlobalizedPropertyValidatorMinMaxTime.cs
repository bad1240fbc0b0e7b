/*
 * Checks a grid property's time by turning a DateTime into whole seconds since midnight and
 * testing it against an inclusive range, also in seconds. When the value is out of range, Check
 * sets a localized message and returns false.
 */
using System;
using System.Text;
using VisualHint.SmartPropertyGrid;

namespace Ixdalin.VALMEMEX.Domain
{
    public class GlobalizedPropertyValidatorMinMaxTime : PropertyValidatorBase
    {
        #region Fields

        private int m_MaxTime;
        private int m_MinTime;

        #endregion // Fields

        #region Public Properties

        public int MaxTime
        {
            get { return m_MaxTime; }
        }

        public int MinTime
        {
            get { return m_MinTime; }
        }

        #endregion // Public Properties

        #region Constructor

        /// <summary>
        /// The propEnum argument is ignored; this behaves like the two-argument constructor.
        /// </summary>
        public GlobalizedPropertyValidatorMinMaxTime(PropertyEnumerator propEnum, int minTime, int maxTime)
        {
            m_MinTime = minTime;
            m_MaxTime = maxTime;
        }


        public GlobalizedPropertyValidatorMinMaxTime(int minTime, int maxTime)
        {
            m_MinTime = minTime;
            m_MaxTime = maxTime;
        }


        #endregion // Constructor

        #region Methods

        public override bool Check(PropertyEnumerator propEnum, object value, bool modify)
        {
            bool isValid = true;
            int totalValue = 0;
            // Clearing the message first stops text from an earlier failed check from carrying
            // over to a value that passes.
            Message = string.Empty;

            // A value that is not a DateTime leaves totalValue at 0, so it passes only when
            // MinTime is 0 or less.
            if (value is DateTime)
            {
                TimeSpan timeSpan = ((DateTime)value).TimeOfDay;

                // Fractions of a second are dropped, so 01:30:45.9 becomes 5445.
                totalValue = (int)timeSpan.TotalSeconds ;
            }

            // Both bounds are inclusive, and the modify flag has no effect on the result.
            if (totalValue < MinTime || totalValue > MaxTime)
            {
                Message = GlobalizedResourceManager.GetString("MinMaxTimeStringException");
                isValid = false; 
            }

            return isValid;
        }

        #endregion // Methods
    }
}
