using System;
using System.ComponentModel;
using System.Xml.Serialization;
using Ixdalin.VALMEMEX.Domain;
using VisualHint.SmartPropertyGrid;

namespace Ixdalin.VALMEMEX.Domain
{
	/// <summary>
	/// Represents a LEDOutputDevice for ATG420.
	/// </summary>
	public class LEDOutputDeviceforATG420 : OutputDevice
	{
		#region Attributes

		/// <summary>
		/// The LED color type.
		/// </summary>
		private ATG420LEDTypes m_LEDType;

		#endregion Attributes
		
		#region Constructors

		/// <summary>
		/// Constructor for Protected mode
		/// </summary>
		protected LEDOutputDeviceforATG420()
			: base()
		{
		} // LEDOutputDevice

		/// <summary>
		/// Constructor for LEDOutputDevice
		/// </summary>
		/// <param name="name">Device name</param>
		/// <param name="panel">Panel</param>
		public LEDOutputDeviceforATG420(string name, MapSecurityPanel panel)
			: this(name, panel, ContainedDeviceTypes.NotContainedDevice)
		{ 
			
		}//LEDOutputDevice

		/// <summary>
		/// Constructor for LEDOutputDevice
		/// </summary>
		/// <param name="name">Device name</param>
		/// <param name="panel">Panel</param>
		/// <param name="containedDeviceType">ContainedDeviceType</param>
		public LEDOutputDeviceforATG420(string name, MapSecurityPanel panel, ContainedDeviceTypes containedDeviceType)
			: base(name, panel, containedDeviceType)
		{
			// Output trigger detection is turned off for these LEDs; the protected constructor
			// used when restoring does not set this field.
			m_DetectOutputTrigger = false;
		} //LEDOutputDevice

		#endregion Constructors

		#region Properties

		/// <summary>
		/// Get or set the Type matrix value ( used by ATG420 NEW)
		/// </summary>
		[Browsable(false)]
		public virtual ATG420LEDTypes LEDColor
		{
			get
			{
				return m_LEDType;
			}
			set
			{
				m_LEDType = value;
			}
		} // LEDColor

		/// <summary>
		/// Get/Set device LEDColor
		/// </summary>
		[TypeConverter(typeof(ATG420LEDConverter))]
		[PropertyFeel("list")]
		[XmlIgnore]
		public virtual string LEDColorString
		{
			get
			{
				// The grid edits this string form, while the enum in LEDColor is what gets
				// serialized.
				return ATG420LEDOptions.ConvertToString(LEDColor);
			}
			set
			{
				// Text from the grid drop-down is mapped back to the enum that LEDColor stores.
				LEDColor = ATG420LEDOptions.ConvertFromString(value);
			}
		} // LEDColorString

		#endregion Properties
	}
} //Ixdalin.VALMEMEX.Domain
