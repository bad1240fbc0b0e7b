/*
 * Fills a DeviceSIID for one device from where that device sits in the panel's tree of ports and
 * parent devices. The constructor seeds the network and panel numbers and sets device number 1,
 * and every assignment to Device reruns LoadDeviceValues on that same SIID object.
 * LoadDeviceValues sets SI type, type identifier and sub-device number in one of four cases: a
 * connected device, a virtual key switch, a virtual point or a virtual output. Smartkey devices
 * may then take a gateway number. Clashes are settled by counting upward against the panel's other
 * devices, and the device number is never reset between loads, so each search starts from the last
 * value.
 */
using System;
using System.Collections.Generic;
using Ixdalin.Utilities;
using Ixdalin.Utilities.Reflection;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Generates the SIID of a device: the network, panel, device and sub-device numbers
    /// that together uniquely identify the device within the system.
    /// </summary>
    public class DeviceSIIDGenerator
    {
        private const int DefaultNetworkNumber = 0;
        private const int DefaultPanelNumber = 0;

        private DeviceSIID m_SIID;
        private Device m_Device;

        /// <summary>
        /// Replacing the SIID reloads nothing; the next Device assignment writes into the new
        /// object.
        /// </summary>
        public DeviceSIID SIID
        {
            get { return m_SIID; }
            set { m_SIID = value; }
        }
        public Device Device
        {
            get { return m_Device; }
            set
            {
                m_Device = value;
                LoadDeviceValues();
            }
        }
        public DeviceSIIDGenerator() : this( null, DefaultNetworkNumber, DefaultPanelNumber ) { }
        public DeviceSIIDGenerator( Device device, int networkNumber, int panelNumber )
        {
            m_SIID = new DeviceSIID();
            m_SIID.NetworkNumber = networkNumber;
            m_SIID.PanelNumber = panelNumber;
            m_SIID.DeviceNumber = 1;
            // This goes through the property so that LoadDeviceValues runs. With a null device no
            // branch matches, and only the seeded numbers remain.
            this.Device = device;
        }

        private void LoadDeviceValues()
        {
            if ( m_Device != null && m_Device.ConnectedTo != null )
            {
                m_SIID.SIType = m_Device.SIType;
                // A null or empty SI type on the device falls back to the SI type of the port it
                // is connected to.
                if ( string.IsNullOrEmpty( m_SIID.SIType ) )
                {
                    m_SIID.SIType = m_Device.ConnectedTo.SIType;
                }
                m_SIID.DeviceTypeIdentifier = m_Device.DeviceTypeIdentifier;
                // A type identifier of 0 counts as unset and is replaced by the identifier of the
                // port's parent device, when there is one.
                if ( m_SIID.DeviceTypeIdentifier == 0 && m_Device.ConnectedTo.ParentDevice != null )
                {
                    m_SIID.DeviceTypeIdentifier = m_Device.ConnectedTo.ParentDevice.DeviceTypeIdentifier;
                }

                m_SIID.SubDeviceNumber = m_Device.ConnectedTo.StaticPosition;
                // The sub-device number is the port's static position, except on a
                // MultiDevicePort, where it is always 1.
                if ( m_Device.ConnectedTo is MultiDevicePort )
                {
                    m_SIID.SubDeviceNumber = 1;
                }
                CalcDeviceNumber( m_Device );
            }
            else if ( m_Device != null && m_Device is VirtualKeySwitchDevice )
            {
                // This case is reached only when the device has no port. The device number stays
                // as it is, and the sub-device number counts up from 1 past every other virtual
                // key switch holding the same pair. For example, with pairs 1/1 and 1/2 taken,
                // this device gets 1/3.
                m_SIID.DeviceTypeIdentifier = 63;
                m_SIID.SIType = m_Device.SIType;
                m_SIID.SubDeviceNumber = 1;

                List<Device> list = new List<Device>();
                foreach (Device deviceItem in m_Device.Panel.GetVirtualKeySwitchList())
                {
                    if (!deviceItem.Equals(m_Device))
                    {
                        list.Add(deviceItem);
                    }
                }

                while (list.Exists(delegate(Device d){
                    return (new DeviceSIID(d.SIID).DeviceNumber == m_SIID.DeviceNumber) && (new DeviceSIID(d.SIID).SubDeviceNumber == m_SIID.SubDeviceNumber);
                }
                ))
                {
                    m_SIID.SubDeviceNumber++;
                }
            }
            else if ( m_Device != null && ( m_Device is VirtualPointDevice || m_Device is VirtualOutputDevice ) )
            {
                // Virtual points and virtual outputs each use a fixed type identifier and the same
                // sub-device search, but only against their own list, so a point and an output may
                // share a pair.
                if ( m_Device is VirtualPointDevice )
                {
                    m_SIID.DeviceTypeIdentifier = 61;
                    m_SIID.SIType = m_Device.SIType;
                    m_SIID.SubDeviceNumber = 1;

                    List<Device> list = new List<Device>();
                    foreach (Device deviceItem in m_Device.Panel.GetVirtualPointList())
                    {
                        if (!deviceItem.Equals(m_Device))
                        {
                            list.Add(deviceItem);
                        }
                    }

                    while (list.Exists(delegate(Device d)
                    {
                        return (new DeviceSIID(d.SIID).DeviceNumber == m_SIID.DeviceNumber) && (new DeviceSIID(d.SIID).SubDeviceNumber == m_SIID.SubDeviceNumber);
                    }
                    ))
                    {
                        m_SIID.SubDeviceNumber++;
                    }
                }
                if (m_Device is VirtualOutputDevice)
                {
                    m_SIID.DeviceTypeIdentifier = 62;
                    m_SIID.SIType = m_Device.SIType;
                    m_SIID.SubDeviceNumber = 1;

                    List<Device> list = new List<Device>();
                    foreach (Device deviceItem in m_Device.Panel.GetVirtualOutputList())
                    {
                        if (!deviceItem.Equals(m_Device))
                        {
                            list.Add(deviceItem);
                        }
                    }

                    while (list.Exists(delegate(Device d)
                    {
                        return (new DeviceSIID(d.SIID).DeviceNumber == m_SIID.DeviceNumber) && (new DeviceSIID(d.SIID).SubDeviceNumber == m_SIID.SubDeviceNumber);
                    }
                    ))
                    {
                        m_SIID.SubDeviceNumber++;
                    }
                }
            }

            // This runs after every branch above. A smartkey device two levels below an CALDELIO
            // gateway takes the gateway's CALDELIO number as its device number and overrides any number
            // calculated earlier.
            if ((m_Device is SmartkeyLocalDevice || m_Device is SmartkeyErrorIndicatorDevice) && m_Device != null)
            {
                // Each link of the chain is null-checked in order, so a device missing any level
                // keeps the number chosen above.
                if (m_Device.ConnectedTo != null && m_Device.ConnectedTo.ParentDevice != null && m_Device.ConnectedTo.ParentDevice.ConnectedTo != null && m_Device.ConnectedTo.ParentDevice.ConnectedTo.ParentDevice != null && m_Device.ConnectedTo.ParentDevice.ConnectedTo.ParentDevice is ZalnoNexDevice)
                {
                    m_SIID.DeviceNumber = (m_Device.ConnectedTo.ParentDevice.ConnectedTo.ParentDevice as ZalnoNexDevice).CaldelioNumber;
                }
            }
            
        }

        /// <summary>
        /// Walks upward from the device. It stops at a CALDELIOPort, at a parent that sits on one,
        /// or when no port is left. On a MultiDevicePort it chooses the number; otherwise it
        /// recurses into the port's parent device.
        /// </summary>
        private void CalcDeviceNumber( Device device )
        {
            // Devices directly on an CALDELIO port, or whose parent sits on one, keep the device number
            // they already have.
            if( device != null && device.ConnectedTo != null && !( device.ConnectedTo is CALDELIOPort ) )
            {
                if( device.ConnectedTo.ParentDevice == null || !( device.ConnectedTo.ParentDevice.ConnectedTo is CALDELIOPort ) )
                {
                    if( device.ConnectedTo is MultiDevicePort )
                    {
						List<Device> list = new List<Device>();
						foreach( Device deviceItem in device.Panel.GetConnectedDeviceList() )
						{
							if( !deviceItem.Equals( device ) )
							{
                                // Only devices of the same type, as reported by
                                // Reflection.GetType, compete for a number, so devices of
                                // different types may share one.
                                if( Reflection.GetType((object)deviceItem) == Reflection.GetType((object)device))
								{
									list.Add( deviceItem );
								}
							}
						}

                        // Counts up from the current number until no other device holds it. With
                        // others at 1, 2 and 4 and a start of 1, the result is 3.
                        while( list.Exists( delegate(Device d){ return (new DeviceSIID(d.SIID).DeviceNumber == m_SIID.DeviceNumber); } ) )
						{
							m_SIID.DeviceNumber++;
						}
                    }
                    else
                    {
						// The number is chosen for the ancestor on the MultiDevicePort but written
						// into this device's SIID. A null parent ends the walk with the number
						// unchanged.
						CalcDeviceNumber( device.ConnectedTo.ParentDevice );
                    }
                }
            }
        }
    }
}
