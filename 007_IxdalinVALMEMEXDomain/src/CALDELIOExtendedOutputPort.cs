using System;
using System.Collections.Generic;
using VisualHint.SmartPropertyGrid;
using Ixdalin.Utilities;
using System.Xml.Serialization;
using Ixdalin.MAP.Core;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Output port whose allowed device types widen to include CaldelioOutputDevice when the parent
    /// coupler has an extended point connected.
    /// </summary>
    public class CALDELIOExtendedOutputPort : CALDELIOOutputPort
    {
        /// <summary>
        /// Built in each constructor as the base allowed list plus CaldelioOutputDevice.
        /// </summary>
        private List<Type> m_AllowedDeviceListWithExtendedPoint = new List<Type>();

        /// <summary>
        /// Standard constructor
        /// </summary>
        protected CALDELIOExtendedOutputPort()
        {
            // The non-public constructor has to fill the lists the same way as the public one, or
            // instances built through it would allow no devices.
            m_AllowedDevicesList.Add(typeof(LEDOutputDevice));
            m_AllowedDevicesList.Add(typeof(BellOutputDevice));
            m_AllowedDevicesList.Add(typeof(StrobeOutputDevice));
            m_AllowedDevicesList.Add(typeof(ControlOutputDevice));
            // The list is copied, so adding CaldelioOutputDevice below leaves m_AllowedDevicesList
            // unchanged.
            m_AllowedDeviceListWithExtendedPoint =
                new List<Type>(m_AllowedDevicesList);
            m_AllowedDeviceListWithExtendedPoint.Add(typeof(CaldelioOutputDevice));
        }

        /// <summary>
        /// CALDELIOExtendedOutputPort constructor
        /// </summary>
        /// <param name="portName">Port name</param>
        /// <param name="siType">SI Type</param>
        /// <param name="staticIdentifier">Static Identifier</param>
        /// <param name="staticPosition">Static Position</param>
        public CALDELIOExtendedOutputPort(
            string portName,
            string siType,
            string staticIdentifier,
            int staticPosition
            )
            : base(portName, siType,staticIdentifier,staticPosition)
        {
            // This must come before the copy below so that the extended list contains these four
            // types.
            m_AllowedDevicesList.Add(typeof(LEDOutputDevice));
            m_AllowedDevicesList.Add(typeof(BellOutputDevice));
            m_AllowedDevicesList.Add(typeof(StrobeOutputDevice));
            m_AllowedDevicesList.Add(typeof(ControlOutputDevice)); 
            m_AllowedDeviceListWithExtendedPoint =
                new List<Type>(m_AllowedDevicesList);
            m_AllowedDeviceListWithExtendedPoint.Add(typeof(CaldelioOutputDevice));
        }

        /// <summary>
        /// Gets the list of device types allowed to mount on this port.
        /// </summary>
        /// <returns></returns>
        public override List<Type> GetAllowedDeviceTypeList()
        {
            // Every branch below reassigns this, so this first instance is never returned.
            List<Type> allowedDevices = new List<Type>();
            //Check if any extended point is connected to the parent device
            //EMIL120Device has four inbuilt points and it has to be checked
            //for the S4 port instead of ConnectedExtendedPoint property
            IExtendedPointCoupler couplerDevice = ParentDevice as IExtendedPointCoupler;
            // With no coupler parent or no connected extended point, only the base list applies.
            if (couplerDevice != null && couplerDevice.ConnectedExtendedPoint != null)
            {
                // On an EMIL120Device the S4 port keeps the base list, even with an extended point
                // connected.
                EMIL120Device emil120 = ParentDevice as EMIL120Device;
                if(emil120 !=null)
                {
                    //S4 is applicable for EMIL
                    if(this == emil120.S4Port)
                    {
                        allowedDevices = base.GetAllowedDeviceTypeList();
                    }
                    else
                    {
                    // This returns the internal list itself, so a caller that modifies it changes
                    // this port's rules.
                    allowedDevices = 
                        m_AllowedDeviceListWithExtendedPoint;
                    }
                }
                else
                {
                allowedDevices = 
                        m_AllowedDeviceListWithExtendedPoint;
                }
            }
            else
            {
                allowedDevices = base.GetAllowedDeviceTypeList();
            }
            return allowedDevices;
        }
    }
}
