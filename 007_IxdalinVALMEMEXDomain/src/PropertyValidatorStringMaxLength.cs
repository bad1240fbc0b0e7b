using System;
using VisualHint.SmartPropertyGrid;

namespace Ixdalin.VALMEMEX.Domain
{
    //This class is used by the SmartPropertyGrid to validate values
    // and using it, we could limit each property's value length.
    public class PropertyValidatorStringMaxLength : PropertyValidatorBase
    {
        /// <summary>
        /// Upper bound in characters. A string of exactly this length is valid.
        /// </summary>
        private int m_MaxLength;

        /// <summary>
        /// Set only by the two-argument constructor. Without it, a truncated value is never written
        /// back to the grid.
        /// </summary>
        public PropertyEnumerator porpEnumerator = null;
        /// <summary>
        /// max length value
        /// </summary>
        public int MaxLength
        {
            get { return m_MaxLength; }
        }
        /// <summary>
        /// max length initial override
        /// </summary>
        /// <param name="propEnum"></param>
        /// <param name="maxLength"></param>
        public PropertyValidatorStringMaxLength(PropertyEnumerator propEnum,int maxLength)
        {
            this.m_MaxLength = maxLength;
            porpEnumerator = propEnum;
        }

        /// <summary>
        /// max length initial override
        /// </summary>
        /// <param name="maxLength">Length string value</param>
        public PropertyValidatorStringMaxLength(int maxLength)
        {
            this.m_MaxLength = maxLength;
        }
        /// <summary>
        ///  over write the proberty valid value function
        /// </summary>
        /// <param name="propEnum"></param>
        /// <param name="value"></param>
        /// <param name="modify"></param>
        /// <returns></returns>
        public override bool Check(PropertyEnumerator propEnum, object value, bool modify)
        {
            // A null value counts as valid and leaves Message unchanged from the previous check.
            if (value == null)
            {
                return true;
            }
            bool valid = true;
            string valValue = value as string;
            try
            {
                valid =  (valValue.Length <= m_MaxLength ) ;
                if (modify && !valid)
                {
                    // Substring throws ArgumentOutOfRangeException when m_MaxLength is negative.
                    // The catch below then accepts the value instead of failing the edit.
                    valValue = valValue.Substring(0, m_MaxLength);
                    if (porpEnumerator != null)
                    {
                        porpEnumerator.Property.Value.SetValue(valValue);
                    }
                }
            }
            catch (ArgumentOutOfRangeException)
            {
                // This exit skips the Message update, so any earlier message stays in place.
                return true;
            }
            if (!valid)
            {
                // Message is static on the base class, so every check overwrites what the last
                // check left, whichever property it came from.
                PropertyValidatorBase.Message = 
                    string.Format(GlobalizedResourceManager.GetString("TextLengthException"), m_MaxLength);
            }
            else
            {
                // Clearing the message here stops an earlier length error from still being shown
                // after a valid entry.
                PropertyValidatorBase.Message = string.Empty;
            }
            return valid;
        }
    }
}
