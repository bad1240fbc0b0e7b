/*
 * Models a logical device that arms by code and holds the list of arming units it controls.
 * Adding, removing, replacing the list through the property-grid setter, and Destroy all update
 * both this list and each unit's own record of this device. For XML the list is written as unit
 * Guids; on load the setter only stores those Guids, and AfterDeserialize must run once the
 * panel's device containers exist to turn them back into unit references. Point ports are joined
 * directly through ConnectToPort, other ports through the base class.
 */
using System;
using System.Reflection;
using System.Xml.Serialization;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;
using Ixdalin.Utilities;
using log4net;
using VisualHint.SmartPropertyGrid;
using System.Management.Instrumentation;
using System.Collections.Generic;

using Ixdalin.MAP.Core;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Logical device that arms by code. It keeps a two-way link with the CaldelioArmingUnits it
    /// controls, so each unit also lists this device.
    /// </summary>
    public class CodedArmingDevice : GenericLogicalDevice
    {
        /// <summary>
        /// Used only to report Guids that AfterDeserialize cannot resolve.
        /// </summary>
        private static readonly ILog m_Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// The live list; the property-grid setter replaces this reference, so a caller still
        /// holding the old list from ControlledCaldelioArmingUnitList stops seeing later changes.
        /// </summary>
        private IList<CaldelioArmingUnit> m_ControlledCaldelioArmingUnitList = new List<CaldelioArmingUnit>();

        [Browsable(false)]
        [XmlArrayItem("ArmingUnit")]
        [XmlArray("ControlledArmingUnits")]
        public virtual Guid[] ControlledCaldelioArmingUnitListGuids
        {
            // Built fresh from the live list on each read, in list order, so serialization writes
            // the current links.
            get
            {
                List<Guid> guids = new List<Guid>();
                foreach (CaldelioArmingUnit dev in ControlledCaldelioArmingUnitList)
                {
                    guids.Add(dev.Guid);
                }
                return guids.ToArray();
            }
            // Only copies the Guids into the pending list; no unit is linked until
            // AfterDeserialize, and a null array makes the List constructor throw
            // ArgumentNullException.
            set
            {
                m_ControlledCaldelioArmingUnitListGuids = new List<Guid>(value);
            }
        }

        //Used to store Uids of CaldelioArmingUnit's upon deserialize. These lists are traversed once the
        //rest of the panel has been deserialized and replaced with Track classes.
        private List<Guid> m_ControlledCaldelioArmingUnitListGuids = new List<Guid>();

        [Browsable(false)]
        public virtual IList<CaldelioArmingUnit> ControlledCaldelioArmingUnitList
        {
            // Returns the live list itself, so adding to or removing from it directly skips the
            // unit's side of the link.
            get
            {
                return m_ControlledCaldelioArmingUnitList;
            }
        }

        [Editor(typeof(ListManagementEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(ArmableConnectedCaldelioArmingUnitCollectionConverter))]
        [XmlIgnore]
        public virtual List<CaldelioArmingUnit> ControlledCaldelioArmingUnitListPP
        {
            get
            {
                // A copy, so the editor can change it freely without touching the live list until
                // it assigns it back.
                return new List<CaldelioArmingUnit>(this.ControlledCaldelioArmingUnitList);
            }
            set
            {
                // Every current unit drops its link to this device before the list is swapped.
                foreach (CaldelioArmingUnit caldelioArmingUnit in this.ControlledCaldelioArmingUnitList)
                {
                    caldelioArmingUnit.RemoveCodedArmingDevice(this, false);
                }

                // Null clears the list; any other list is adopted by reference, not copied,
                // duplicates included, and each of its units is then linked back to this device.
                if (value == null)
                    m_ControlledCaldelioArmingUnitList = new List<CaldelioArmingUnit>();
                else
                    m_ControlledCaldelioArmingUnitList = value;

                foreach (CaldelioArmingUnit caldelioArmingUnit in this.ControlledCaldelioArmingUnitList)
                {
                    caldelioArmingUnit.AddCodedArmingDevice(this);
                }
            }
        }

        public virtual CaldelioArmingUnit AddCaldelioArmingDevice(CaldelioArmingUnit armingDevice)
        {
            // A unit already in the list is ignored, so a repeated add changes nothing; the
            // argument is returned either way.
            if (!m_ControlledCaldelioArmingUnitList.Contains(armingDevice))
            {
                m_ControlledCaldelioArmingUnitList.Add(armingDevice);
                armingDevice.AddCodedArmingDevice(this);
            }
            return armingDevice;
        }

        public virtual void RemoveCaldelioArmingUnit(CaldelioArmingUnit armingDevice)
        {
            this.RemoveCaldelioArmingUnit(armingDevice, true);
        }
        /// <summary>
        /// A unit not in the list is left alone even when the flag is true; when the flag is false
        /// only this device's list changes and the unit keeps its own record.
        /// </summary>
        public virtual void RemoveCaldelioArmingUnit(CaldelioArmingUnit armingDevice, bool removeFromCodedArmingDevice)
        {
            if (m_ControlledCaldelioArmingUnitList.Contains(armingDevice))
            {
                m_ControlledCaldelioArmingUnitList.Remove(armingDevice);
                if (removeFromCodedArmingDevice)
                    armingDevice.RemoveCodedArmingDevice(this);
            }
        }

        /// <summary>
        /// Serialization constructor - for internal VALMEMEX use only.
        /// </summary>
        protected CodedArmingDevice()
        {
        }

        public CodedArmingDevice(string name, MapSecurityPanel panel)
            : this(name, panel, ContainedDeviceTypes.NotContainedDevice)
        {
        }

        public CodedArmingDevice(string name, MapSecurityPanel panel, ContainedDeviceTypes containedDeviceType)
            : base(name, Device.DeviceTypes.CodedArmingDevice, panel, containedDeviceType)
        {
        }

        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public override string SIType
        {
            get
            {
                return "Module";
            }
        }

        [BrowsableLevel(BrowsableLevelTypes.Engineering)]
        public override BinaryStateMaskBits BinaryStateMask
        {
            get
            {
                return BinaryStateMaskBits.None;
            }
        }

        public override void ConnectTo(Port port)
        {
            if (port is PointPort)
            {
                ConnectToPort(port);
            }
            else
            {
                base.ConnectTo(port);
            }
        }

        public override void Destroy()
        {
            // Walks backwards because each removal shrinks this same list; a forward index would
            // skip the unit after each one removed.
            for (int i = ControlledCaldelioArmingUnitList.Count - 1; i >= 0; i--)
            {
                this.RemoveCaldelioArmingUnit(ControlledCaldelioArmingUnitList[i]);
            }
            base.Destroy();
        }

        #region ControlledCaldelioArmingUnitList
        /// <summary>
        /// Called after the panel has been de-serialized. Restores the controlled arming units
        /// from the stored Guids.
        /// </summary>
        internal override void AfterDeserialize(MapSecurityPanel panel)
        {
            base.AfterDeserialize(panel);



            // Units are looked up by Guid among the panel's device containers. A missing Guid, or
            // one that is not an CaldelioArmingUnit, is logged and dropped, not thrown.
            foreach (Guid armingUnitGuid in m_ControlledCaldelioArmingUnitListGuids)
            {
                CaldelioArmingUnit tArmingUnit = panel.DeviceContainerListPP.Find(delegate(IDeviceContainer c)
                {
                    return c.Guid == armingUnitGuid;
                }) as CaldelioArmingUnit;
                if (tArmingUnit != null)
                {
                    // Only this device's list is filled here; the unit's side is not called.
                    m_ControlledCaldelioArmingUnitList.Add(tArmingUnit);
                }
                else
                {
                    if (m_Logger.IsErrorEnabled)
                        m_Logger.ErrorFormat("CaldelioArmingUnit '{0}' was not found", armingUnitGuid);
                }
            }
        }
        #endregion
    }
}
