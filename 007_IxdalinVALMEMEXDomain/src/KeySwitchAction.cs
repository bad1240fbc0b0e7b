/*
 * Serves as the abstract base for key switch actions, holding each action's operation type and a
 * reference back to the key switch device that owns it. The parent reference is not serialized, so
 * after loading, AfterDeserialize must be called to restore it, and derived actions extend that
 * call to resolve their own persisted links. Destroy reverses this by dropping the reference.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using Ixdalin.VALMEMEX.Domain;
using Ixdalin.Utilities.Reflection;
using log4net;
using VisualHint.SmartPropertyGrid;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// VALMEMEX object that represent a KeySwitch action
    /// </summary>
    [TypeConverter(typeof(GlobalizedObjectConverter))]
    public abstract class KeySwitchAction : DomainObject
    {

        #region Data

        private int m_Id;
        private KeySwitchOperationTypes m_KeySwitchOperationType;
        /// <summary>
        /// Back-reference to the owning device, restored by AfterDeserialize rather than loaded
        /// from XML.
        /// </summary>
        private KeySwitchDevice m_KeySwitchDevice;

        #endregion Data

        #region Constructors

        public KeySwitchAction()
            : base()
        {
        }

        #endregion Constructors

        #region public properties
        [Browsable(false)]
        public virtual Int32 Id
        {
            get
            {
                return m_Id;
            }
        }

        /// <summary>
        /// These attributes keep the parent out of XML and reflection handling, so it is set only
        /// through this setter or AfterDeserialize.
        /// </summary>
        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlIgnore]
        public virtual KeySwitchDevice ParentKeySwitchDevice
        {
            get
            {
                return m_KeySwitchDevice;
            }
            set
            {
                m_KeySwitchDevice = value;
            }
        }

        [Browsable(false)]
        public virtual KeySwitchOperationTypes KeySwitchOperationType
        {
            get
            {
                return m_KeySwitchOperationType;
            }
            set
            {
                m_KeySwitchOperationType = value;
            }
        }
        #endregion

        /// <summary>
        /// Sets the parent key switch device
        /// </summary>
        /// <param name="keySwitchDevice"></param>
        internal virtual void AfterDeserialize(KeySwitchDevice keySwitchDevice)
        {
            // Derived overrides call this first, then resolve stored SIIDs through the device's
            // panel.
            m_KeySwitchDevice = keySwitchDevice;
        }

        /// <summary>
        /// destroy object resources
        /// </summary>
        public virtual void Destroy()
        {
            // Derived overrides release their own references first, then call this.
            m_KeySwitchDevice = null;
        }

        /// <summary>
        /// Gets the string representation of the object.  This is used for generic UI display purposes.
        /// </summary>
        public override String ToString()
        {
            // The text depends only on the operation type, so actions of the same type display
            // alike.
            return KeySwitchOperationOptions.ConvertToString(KeySwitchOperationType);
        }
    }
}
