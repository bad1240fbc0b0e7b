using System;
using System.Xml.Serialization;

namespace Ixdalin.VALMEMEX.Domain
{
	/// <summary>
	/// A PortDeviceConstraint provides the class-type and a maximum device count.
	/// Pass an array or list of these objects to the CanAddDeviceType, GetAvailableNumAllowed, or GetAvailableNumAllowed,
	/// and these methods will factor in existing connected devices when determining whether an operation is allowed.
	/// </summary>
	public class PortDeviceConstraint
	{
        // Class type
        private Type m_ObjectType;

        // Max count for this type
        private int m_MaxCount;

        /// <summary>
        /// Protected constructor to satisfy serializer
        /// </summary>
        protected PortDeviceConstraint()
        {
        }

        /// <summary>
        /// Public constructor with required parameters.
        /// </summary>
        /// <param name="type">The object type</param>
        /// <param name="maxCount">The maximum allowed in the contstraint set</param>
        public PortDeviceConstraint(Type type, int maxCount)
		{
            // No check is made here, so a null type or a negative count is stored as it is.
            m_ObjectType = type;
            m_MaxCount = maxCount;
		}

        #region Public Properties

        public Type ObjectType
        {
            get
            {
                return m_ObjectType;
            }
        }

        public int MaxCount
        {
            get
            {
                return m_MaxCount;
            }
        }
        #endregion
    }
}
