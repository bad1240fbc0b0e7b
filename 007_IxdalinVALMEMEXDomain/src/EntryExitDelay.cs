using System;
using System.ComponentModel;
using Ixdalin.Utilities;
using VisualHint.SmartPropertyGrid;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// A pair of delays in seconds, kept so that the first never exceeds the second.
    /// </summary>
    [TypeConverter(typeof(GlobalizedObjectConverter))]
    public class EntryExitDelay
    {
        private int m_Delay1Time;
        private int m_Delay2Time;

        public EntryExitDelay()
        {
        }
        /// <summary>
        /// Stores both values as given, with no ordering or range rules. Use the properties when
        /// the rules matter.
        /// </summary>
        public EntryExitDelay(int firstDelayTime, int secondDelayTime)
        {
            m_Delay1Time = firstDelayTime;
            m_Delay2Time = secondDelayTime;
        }

        #region FirstDelayTime

        /// <summary>
        /// Returns or sets the time for the first delay in seconds.  This can be 0 to 255 seconds.  A 0 value will ignore this
        /// delay.
        /// </summary>
        [PropertyValidator(typeof(GlobalizedPropertyValidatorMinMax), new object[] { (int) 0, (int) 255})]
        [PropertyFeel("trackbaredit")]
        public virtual Int32 FirstDelayTime
        {
            get
            {
                return m_Delay1Time;
            }
            // Raising the first delay also raises the second. For example, first 30 with second 10
            // gives 30/30. Setting the first to 0 also zeroes the second.
            set
            {
                if (m_Delay1Time != value)
                {
                    m_Delay1Time = value;
                    if (m_Delay2Time < m_Delay1Time)
                    {
                        m_Delay2Time = m_Delay1Time;
                    }
                    if (m_Delay1Time == 0)
                    {
                        // this is handle the UL rule that if the first entry delay is disabled,
                        // then the second one must be too.
                        m_Delay2Time = 0;
                    }
                }
            }
        }

        #endregion
        #region SecondDelayTime

        /// <summary>
        /// Returns or sets the time for the second delay in seconds.  This can be 0 to 255 seconds.
        /// </summary>
        [PropertyValidator(typeof(GlobalizedPropertyValidatorMinMax), new object[] { (int)0, (int)255 })]
        [PropertyFeel("trackbaredit")]
        public virtual Int32 SecondDelayTime
        {
            get
            {
                return m_Delay2Time;
            }
            // Lowering the second delay below the first pulls the first down. For example, 40/60
            // with the second set to 20 gives 20/20.
            set
            {
                if (m_Delay2Time != value)
                {
                    m_Delay2Time = value;
                    if (m_Delay2Time < m_Delay1Time)
                    {
                        m_Delay1Time = m_Delay2Time;
                    }
                }
            }
        }

        #endregion

        #region Parse

        /// <summary>
        /// Parses "first;second". A missing or blank token keeps the value 0, and a non-number
        /// parses as 0. The setters run in order, so "50;20" gives 20/20. A null value throws.
        /// </summary>
        public static EntryExitDelay Parse(string value)
        {
            EntryExitDelay returnValue =
                new EntryExitDelay();
            string[] tokens = value.Split(';');
            if (tokens.Length >= 1 && !string.IsNullOrEmpty(tokens[0].Trim()))
            {
                int Temp = 0; int.TryParse(tokens[0].Trim(), out Temp);
                returnValue.FirstDelayTime = Temp;
            }
            if (tokens.Length >= 2 && !string.IsNullOrEmpty(tokens[1].Trim()))
            {
                int Temp = 0; int.TryParse(tokens[1].Trim(), out Temp);
                returnValue.SecondDelayTime = Temp;
            }
            return returnValue;
        }

        #endregion

        /// <summary>
        /// Prints a string that summarizes the delay values
        /// </summary>
        public override string ToString()
        {
            return String.Format(GlobalizedResourceManager.GetString("EntryExitDelaySummary"), FirstDelayTime, SecondDelayTime);
        }
    }
}
