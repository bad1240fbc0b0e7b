/*
 * PanelUserDatabase is the XML root "UserDatabase" and holds five lists of panel records: areas,
 * smartkey devices, blocklock user areas, keyswitch users and area blocking time models. Each list
 * is exposed twice, both backed by one field: an array property that XmlSerializer reads and
 * writes, and an XmlIgnore List property for the rest of the code. Deserialize loads a file or a
 * stream through XmlUtility and runs AfterDeserialize before handing the object back.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

using Ixdalin.Utilities.XML;

namespace Ixdalin.VALMEMEX.Domain
{
    [XmlRoot("UserDatabase")]
    public class PanelUserDatabase : UserStorage
    {
        #region AreaDataMembers

        //Add Area data members list to PanelUserDatabase
        //XMLRoot("UserDatabase") + XMLElement("Area")
        [XmlArrayItem("Area")]
        public virtual DatabaseObject[] Areas
        {
            // The getter builds a new array on each call, so adding to or removing from it leaves
            // the list untouched; change AreaList instead.
            get { return m_AreaList.ToArray(); }
            // The setter replaces the list with a copy of the array, so a list obtained earlier
            // from AreaList no longer belongs to the database. A null array throws
            // ArgumentNullException from the List constructor.
            set { m_AreaList = new List<DatabaseObject>(value); }
        }

        [XmlIgnore]
        public virtual System.Collections.Generic.List<DatabaseObject> AreaList
        {
            get { return m_AreaList; }
            set { m_AreaList = value; }
        }

        /// <summary>
        /// Starts empty, so the array getter works before anything has been loaded.
        /// </summary>
        private List<DatabaseObject> m_AreaList = new List<DatabaseObject>();

        #endregion

        #region SmartkeyDevice data members

        //Add SmartkeyDevice data members list to PanelUserDatabase
        //XMLRoot("UserDatabase") + XMLElement("SmartkeyDevice")
        [XmlArrayItem("SmartkeyDevice")]
        public virtual DatabaseSmartkeyDevice[] SmartkeyDevices
        {
            get { return m_SmartkeyDeviceList.ToArray(); }
            set { m_SmartkeyDeviceList = new List<DatabaseSmartkeyDevice>(value); }
        }

        [XmlIgnore]
        public virtual List<DatabaseSmartkeyDevice> SmartkeyDeviceList
        {
            get { return m_SmartkeyDeviceList; }
            set { m_SmartkeyDeviceList = value; }
        }

        private List<DatabaseSmartkeyDevice> m_SmartkeyDeviceList = new List<DatabaseSmartkeyDevice>();

        #endregion

        #region BlocklockUserArea Datamembers

        //Add BlocklockUserArea data members list to PanelUserDatabase
        public virtual BlocklockUserArea[] BlocklockUserAreas
        {
            // This property has no XmlArrayItem, so XmlSerializer names each item after its type,
            // BlocklockUserArea, and names the wrapping element after the property.
            get { return m_BlocklockUserAreaList.ToArray(); }
            set { m_BlocklockUserAreaList = new List<BlocklockUserArea>(value); }
        }

        [XmlIgnore]
        public virtual List<BlocklockUserArea> BlocklockUserAreaList
        {
            get { return m_BlocklockUserAreaList; }
            set { m_BlocklockUserAreaList = value; }
        }

        private List<BlocklockUserArea> m_BlocklockUserAreaList = new List<BlocklockUserArea>();

        #endregion

        #region KeyswitchDeviceUser datamembers

        //Add KeyswitchDeviceUser data members list to PanelUserDatabase
        //XMLRoot("UserDatabase") + XMLElement("KeyswitchDeviceUser")
        [XmlArrayItem("KeyswitchDeviceUser")]
        public virtual KeyswitchDeviceUser[] KeyswitchDeviceUsers
        {
            get { return m_KeyswitchDeviceUserList.ToArray(); }
            set { m_KeyswitchDeviceUserList = new List<KeyswitchDeviceUser>(value); }
        }

        [XmlIgnore]
        public virtual List<KeyswitchDeviceUser> KeyswitchDeviceUserList
        {
            get { return m_KeyswitchDeviceUserList; }
            set { m_KeyswitchDeviceUserList = value; }
        }

        private List<KeyswitchDeviceUser> m_KeyswitchDeviceUserList = new List<KeyswitchDeviceUser>();

        #endregion

        #region AreaBlockingDatamembers

        //Add AreaBlockingTimeModel data members list to PanelUserDatabase
        //XMLRoot("UserDatabase") + XMLElement("AreaBlockingTimeModel")
        [XmlArrayItem("AreaBlockingTimeModel")]
        public virtual AreaBlockingTimeModel[] AreaBlockingTimeModels
        {
            get { return m_AreaBlockingTimeModelList.ToArray(); }
            set { m_AreaBlockingTimeModelList = new List<AreaBlockingTimeModel>(value); }
        }

        [XmlIgnore]
        public virtual List<AreaBlockingTimeModel> AreaBlockingTimeModelList
        {
            get { return m_AreaBlockingTimeModelList; }
            set { m_AreaBlockingTimeModelList = value; }
        }

        private List<AreaBlockingTimeModel> m_AreaBlockingTimeModelList = new List<AreaBlockingTimeModel>();

        #endregion

        #region Static Methods

        public static PanelUserDatabase Deserialize(string path)
        {
            // The cast assumes XmlUtility returns a PanelUserDatabase. AfterDeserialize runs
            // before the caller sees the object, which a plain XmlUtility call would not do.
            PanelUserDatabase pano = (PanelUserDatabase)XmlUtility.Deserialize(typeof(PanelUserDatabase), path);
            pano.AfterDeserialize();
            return pano;
        }

        public static PanelUserDatabase Deserialize(System.IO.Stream stream)
        {
            // Stream counterpart of the path overload, with the same cast and post-load step.
            PanelUserDatabase pano = (PanelUserDatabase)XmlUtility.Deserialize(typeof(PanelUserDatabase), stream);
            pano.AfterDeserialize();
            return pano;
        }

        #endregion

    }
}
