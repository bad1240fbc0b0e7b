using VisualHint.SmartPropertyGrid;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml.Serialization;
using Ixdalin.Utilities.Reflection;
using System;
using System.Reflection;
using log4net;

namespace Ixdalin.VALMEMEX.Domain
{
	/// <summary>
	/// String to enum converter for key switch types
	/// </summary>
	internal class KeySwitchTypeConverter : DropDownConverter
	{
		#region DropDownConverter

		/// <summary>
		/// Type to convert
		/// </summary>
		public override Type ConverterType
		{
			get { return (typeof(KeySwitchTypeOptions)); }
		}

		#endregion

	} // KeySwitchTypeConverter

	/// <summary>
	/// Key Switch actions.
	/// </summary>

	public class KeySwitchLoginOnKeypadAction : KeySwitchAction
	{
		/// <summary>
		/// Logger of this class.
		/// </summary>
		private static readonly ILog m_Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		#region Fields

		/// <summary> 
		/// Control center which is used for logging in
		/// </summary>
		private SystemKeypadDevice m_ControlCenter;


		/// <summary> 
		/// SIID string of control center
		/// </summary>
		private string m_ControlCenterSiid = String.Empty;

		#endregion

		#region KeySwitchLoginOnKeypadAction constructor

		/// <summary>
		/// Constructor of KeySwitchLoginOnKeypadAction
		/// </summary>
		public KeySwitchLoginOnKeypadAction() : base()
		{
			// Fixes the operation type for every instance, including ones created by
			// deserialization through this parameterless constructor.
			KeySwitchOperationType = KeySwitchOperationTypes.LoginOnKeypad;
		} // KeySwitchLoginOnKeypadAction

		#endregion

		#region Public properties

		/// <summary> 
		/// Gets/Sets the control center used for logging in. 
		/// </summary> 
		[ReflectionIgnore(true)]
		[XmlIgnore]
		[TypeConverter(typeof(SystemKeypadWithoutBlankConverter))]
		[PropertyFeel("list")]
		virtual public SystemKeypadDevice ControlCenter
		{
			get { return m_ControlCenter; }
			set
			{
				m_ControlCenter = value;
			}
		}

		/// <summary> 
		/// Gets the control center as string 
		/// </summary> 
		[XmlIgnore]
		[Browsable(false)]
		virtual public string ControlCenterString
		{
			get
			{
				if (m_ControlCenter != null)
				{
					return m_ControlCenter.ToString();
				}
				return String.Empty;
			}
		}

		/// <summary> 
		/// Gets/Sets the Control Center SIID for Serialization
		/// </summary> 
		[Browsable(false)]
		[XmlElement(ElementName = "ControlCenter")]
		virtual public string ControlCenterSiid
		{
			get
			{
				// Serialization writes the SIID of the live control center, not the value read
				// back through the setter, so an unresolved SIID is written out as null.
				if (m_ControlCenter == null)
				{
					return null;
				}
				return m_ControlCenter.SIID;
			}
			set
			{
				// The setter only buffers the value read from XML; AfterDeserialize turns it into
				// a device reference once the panel's devices exist.
				m_ControlCenterSiid = value;
			}
		}
		#endregion

		#region KeySwitchLoginOnKeypadAction

		/// <summary>
		/// Override of AfterDeserialize
		/// </summary>
		/// <param name="keySwitchDevice">Keyswitch device this action is attached (used for serialized objects)</param>
		internal override void AfterDeserialize(KeySwitchDevice keySwitchDevice)
		{
			base.AfterDeserialize(keySwitchDevice);
			// The stored SIID is resolved only when it is non-empty; an empty or null SIID leaves
			// ControlCenter unchanged and logs nothing.
			if (!String.IsNullOrEmpty(m_ControlCenterSiid))
			{
				if (keySwitchDevice != null)
				{
					// The SIID is looked up on the owning key switch's panel, so a null device
					// leaves the control center unresolved and the error below is logged.
					Device dev = keySwitchDevice.Panel.FindDeviceBySiid(m_ControlCenterSiid);

					// A device found under this SIID that is not a SystemKeypadDevice is ignored,
					// leaving ControlCenter null and triggering the error log.
					if (dev is SystemKeypadDevice)
					{
						m_ControlCenter = dev as SystemKeypadDevice;
					}
				}
				if (m_ControlCenter == null)
				{
					if (m_Logger.IsErrorEnabled)
					{
						m_Logger.ErrorFormat("Control center '{0}' was not found", m_ControlCenterSiid);
					}
				}
			}
		} // AfterDeserialize

		/// <summary>
		/// Implementation of destroy.
		/// </summary>
		public override void Destroy()
		{
			// The reference is cleared before the base teardown so this action no longer points at
			// the keypad once it is destroyed.
			ControlCenter = null;
			base.Destroy();
		} // Destroy

		#endregion KeySwitchLoginOnKeypadAction

	} // KeySwitchLoginOnKeypadAction
} // Ixdalin.VALMEMEX.Domain
