/*
 * These are plain data records for the panel user database XML. DatabaseObject pairs a Guid with
 * an SIID string, and the other classes link a record's own Guid to users, areas, keyswitches or
 * time models by Guid or SIID. Each class has a public parameterless constructor and public
 * read-write properties, which XmlSerializer needs to rebuild it; the other constructors only fill
 * the fields. XmlElement attributes rename some properties, so XML element names such as User and
 * Area differ from the property names.
 */
using System;
using System.Xml.Serialization;

namespace Ixdalin.VALMEMEX.Domain
{
    public class DatabaseObject
    {
        /// <summary>
        /// SIID starts as an empty string rather than null, and Guid starts as Guid.Empty until
        /// assigned.
        /// </summary>
        private string m_SIID = string.Empty;
        private Guid m_Guid;

        public DatabaseObject()
        {
        }

        public DatabaseObject(Guid guid, string siid)
        {
            m_Guid = guid;
            m_SIID = siid;
        }

        public Guid Guid
        {
            get { return m_Guid; }
            set { m_Guid = value; }
        }

        public string SIID
        {
            get { return m_SIID; }
            set { m_SIID = value; }
        }
    }

    /// <summary>
    /// Adds a device type, which starts null, and the SIIDs of an area and of a ZalnoNex record to
    /// the inherited Guid and SIID.
    /// </summary>
    public class DatabaseSmartkeyDevice : DatabaseObject
    {
        private string m_DeviceType;
        private string m_AreaSiid;
        private string m_ZalnoNexSiid;

        public DatabaseSmartkeyDevice()
        {
        }

        public DatabaseSmartkeyDevice(Guid guid, string siid, string deviceType, string areaSiid, string zalnoNexSiid)
            : base(guid, siid)
        {
            m_DeviceType = deviceType;
            m_AreaSiid = areaSiid;
            m_ZalnoNexSiid = zalnoNexSiid;
        }


        public string DeviceType
        {
            get { return m_DeviceType; }
            set { m_DeviceType = value; }
        }

        /// <summary>
        /// The Area and ZalnoNex elements hold SIID strings, not nested objects.
        /// </summary>
        [XmlElement(ElementName = "Area")]
        public string AreaSiid
        {
            get { return m_AreaSiid; }
            set { m_AreaSiid = value; }
        }

        [XmlElement(ElementName = "ZalnoNex")]
        public string ZalnoNexSiid
        {
            get { return m_ZalnoNexSiid; }
            set { m_ZalnoNexSiid = value; }
        }
    }

    /// <summary>
    /// Links one user, by Guid, to one area, by SIID, and carries its own Guid besides the user's.
    /// </summary>
    public class BlocklockUserArea
    {
        private string m_AreaSIID = string.Empty;
        private Guid m_Guid;
        private Guid m_UserGuid;

        public BlocklockUserArea()
        {
        }

        public BlocklockUserArea(Guid guid, Guid userGuid, string areaSIID)
        {
            m_Guid = guid;
            m_UserGuid = userGuid;
            m_AreaSIID = areaSIID;
        }

        public Guid Guid
        {
            get { return m_Guid; }
            set { m_Guid = value; }
        }

        /// <summary>
        /// Written as a User element that holds only the Guid, not a nested user object.
        /// </summary>
        [XmlElement(ElementName = "User")]
        public Guid UserGuid
        {
            get { return m_UserGuid; }
            set { m_UserGuid = value; }
        }

        [XmlElement(ElementName = "Area")]
        public string AreaSIID
        {
            get { return m_AreaSIID; }
            set { m_AreaSIID = value; }
        }
    }

    /// <summary>
    /// Links a user Guid to a keyswitch SIID, with a Guid of its own as well.
    /// </summary>
    public class KeyswitchDeviceUser
    {
        private string m_KeyswitchSIID = string.Empty;
        private Guid m_Guid;
        private Guid m_UserGuid;

        public KeyswitchDeviceUser()
        {
        }

        public KeyswitchDeviceUser(Guid guid, Guid userGuid, string KeyswitchSIID)
        {
            m_Guid = guid;
            m_UserGuid = userGuid;
            m_KeyswitchSIID = KeyswitchSIID;
        }

        public Guid Guid
        {
            get { return m_Guid; }
            set { m_Guid = value; }
        }

        [XmlElement(ElementName = "User")]
        public Guid UserGuid
        {
            get { return m_UserGuid; }
            set { m_UserGuid = value; }
        }

        /// <summary>
        /// Serialized as SIID, the same element name that DatabaseObject uses for its SIID
        /// property.
        /// </summary>
        [XmlElement(ElementName = "SIID")]
        public string KeyswitchSIID
        {
            get { return m_KeyswitchSIID; }
            set { m_KeyswitchSIID = value; }
        }
    }

    /// <summary>
    /// Links a time model Guid to an area SIID, with a Guid of its own.
    /// </summary>
    public class AreaBlockingTimeModel
    {
        private string m_AreaSIID = string.Empty;
        private Guid m_Guid;
        private Guid m_TimeModelGuid;

        public AreaBlockingTimeModel()
        {
        }

        public AreaBlockingTimeModel(Guid guid, Guid timeModelGuid, string areaSIID)
        {
            m_Guid = guid;
            m_TimeModelGuid = timeModelGuid;
            m_AreaSIID = areaSIID;
        }

        public Guid Guid
        {
            get { return m_Guid; }
            set { m_Guid = value; }
        }

        [XmlElement(ElementName = "TimeModelGuid")]
        public Guid TimeModelGuid
        {
            get { return m_TimeModelGuid; }
            set { m_TimeModelGuid = value; }
        }

        /// <summary>
        /// BlocklockUserArea names its area element Area, but this class serializes it as AreaSIID.
        /// </summary>
        [XmlElement(ElementName = "AreaSIID")]
        public string AreaSIID
        {
            get { return m_AreaSIID; }
            set { m_AreaSIID = value; }
        }
    }
}
