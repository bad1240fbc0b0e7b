/*
 * A single-device port whose allowed device types start empty and are set at runtime, either by
 * adding and removing types or by assigning a pipe-delimited string of simple type names.
 * Assigning the string rebuilds the inherited m_AllowedDevicesList, and SingleDevicePort reads
 * that list to decide which device types can connect.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using Ixdalin.Utilities.Reflection;

namespace Ixdalin.VALMEMEX.Domain
{
    public class OutputPort : SingleDevicePort
    {
        [Browsable(false)]
        public string DelimitedAllowedDeviceTypeString
        {
            // Joins the simple type names with '|' in list order; for example, PointDevice then
            // TamperDevice gives "PointDevice|TamperDevice", and an empty list gives an empty
            // string.
            get
            {
                string returnValue = string.Empty;
                bool first = true;

                foreach(System.Type type in m_AllowedDevicesList)
                {
                    if (first)
                    {
                        first = false;
                        returnValue = type.Name;
                    }
                    else
                    {
                        returnValue = string.Format("{0}|{1}", returnValue, type.Name);
                    }
                }

                return returnValue;
            }

            set
            {
                // Replaces the list with a new one, so assigning null or an empty string leaves
                // the port with no allowed types.
                m_AllowedDevicesList = new List<Type>();

                if(!string.IsNullOrEmpty(value))
                {
                    string[] types = value.Split(new char[] { '|' });

                    for (int i = 0; i < types.Length; i++ )
                    {
                        // Names are resolved only inside the Ixdalin.VALMEMEX.Domain namespace of this
                        // assembly, matching the simple names written by the getter.
                        Type deviceType = Type.GetType(string.Format("Ixdalin.VALMEMEX.Domain.{0}", types[i]));
                        // Names that don't resolve are skipped without error, and
                        // AddAllowedDeviceType drops any repeated names.
                        if (deviceType != null)
                            AddAllowedDeviceType(deviceType);
                    }
                }
            }
        }

        /// <summary>
        /// Unlike the other single-device ports, neither constructor adds any allowed types.
        /// </summary>
        protected OutputPort()
        { }

        public OutputPort(string portName, string siType, string staticIdentifier, int staticPosition)
            : base(portName, siType, staticIdentifier, staticPosition)
        {
        }

        /// <summary>
        /// Adds the allowed device type.
        /// </summary>
        /// <param name="deviceType">Type of the device.</param>
        public void AddAllowedDeviceType(Type deviceType)
        {
            if(!m_AllowedDevicesList.Contains(deviceType))
                m_AllowedDevicesList.Add(deviceType);
        }

        /// <summary>
        /// Removes the allowed device type.
        /// </summary>
        /// <param name="deviceType">Type of the device.</param>
        public void RemoveAllowedDeviceType(Type deviceType)
        {
            if(m_AllowedDevicesList.Contains(deviceType))
                m_AllowedDevicesList.Remove(deviceType);
        }
    }
}
