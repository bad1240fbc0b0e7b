using System;
using System.Collections;

using System.Xml.Serialization;
using log4net;
using System.Collections.Generic;

using Ixdalin.Utilities.XML;
using Ixdalin.VALMEMEX.GenericConfig.ConfigManagers.ScheduledActions;


namespace Ixdalin.VALMEMEX.GenericConfig
{
    #region Config_Package
    /// <remarks/>
    /// 
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    [XmlInclude(typeof(ActionPackage))]
    [XmlInclude(typeof(AcknowledgeTriggerResponseOptionsPackage))]
    [XmlInclude(typeof(CancelReportingResponseOptionsPackage))]
    [XmlInclude(typeof(CheckArmingStatePackage))]
    [XmlInclude(typeof(FixedScheduledActionTriggerResponsePackage))]
    [XmlInclude(typeof(LatchedTriggerResponseOptionsPackage))]
    [XmlInclude(typeof(LoggingPrintingAndReportingNotificationOptionsPackage))]
    [XmlInclude(typeof(OutputOptionsPackage))]
    [XmlInclude(typeof(SilenceTriggerResponseOptionsPackage))]
    [XmlInclude(typeof(UserInterfaceNotificationOptionsPackage))]
    [XmlInclude(typeof(SpecialDaysPackage))]
    [XmlInclude(typeof(QualificationPackage))]
    [XmlInclude(typeof(ScheduledActionConfigurationPackage))]
    [XmlInclude(typeof(ScheduledActionPackage))]
    [XmlInclude(typeof(ScheduleNotificationTriggerPackage))]
    [XmlInclude(typeof(SchedulePackage))]
    public class ConfigPackage : Item
    {

        private ArrayList m_Items; // Items can be: ConfigPackages, ConfigItems, VALMEMEXItems

        private string m_NameField;

        private string m_TypeField;

        private string m_SIIDField;

        private string m_VersionField;

        private string m_DeviceIDField;

        /// <remarks/>
        public ConfigPackage()
        {
            m_Items = new ArrayList();
        }

        public ConfigPackage(string type)
        {
            m_TypeField = type;
            m_Items = new ArrayList();
        }

        public ConfigPackage(string type, string name)
        {
            m_TypeField = type;
            m_NameField = name;
            m_Items = new ArrayList();
        }

        public ConfigPackage(string type, string name, string siid, string deviceId)
        {
            m_TypeField = type;
            m_NameField = name;
            m_SIIDField = siid;
            m_DeviceIDField = deviceId;
            m_Items = new ArrayList();
        }

        /// <summary>
        /// Initilialize a ConfigPackage with Version number
        /// </summary>
        /// <param name="type"></param>
        /// <param name="name"></param>
        /// <param name="version"></param>
        public ConfigPackage(string type, string name, string version)
        {
            m_TypeField = type;
            m_NameField = name;
            m_VersionField = version;
            m_Items = new ArrayList();
        }

        public int AddItem(Item item)
        {
            return m_Items.Add(item);
        }

        public void InsertItem(int index, Item item)
        {
            m_Items.Insert(index, item);
        }

        public void AddItems(List<Item> items)
        {
            m_Items.AddRange(items);
        }

        public void AddPackages(List<ConfigPackage> items)
        {
            m_Items.AddRange(items);
        }

        public void AddItems(List<ConfigItem> items)
        {
            m_Items.AddRange(items);
        }

        public void RemoveItem(Item item)
        {
            m_Items.Remove(item);
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Config_Package", typeof(ConfigPackage))]
        [System.Xml.Serialization.XmlElementAttribute("VALMEMEX_Item", typeof(VALMEMEXItem))]
        [System.Xml.Serialization.XmlElementAttribute("Config_Item", typeof(ConfigItem))]
        public Item[] Items
        {
            get
            {
                Item[] itemArray = new Item[m_Items.Count];
                m_Items.CopyTo(itemArray);
                return itemArray;
            }
            set
            {
                if (value == null)
                    return;

                Item[] itemArray = value;
                m_Items.Clear();

                foreach (Item item in itemArray)
                    m_Items.Add(item);
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name
        {
            get
            {
                return this.m_NameField;
            }
            set
            {
                this.m_NameField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute]
        public string Type
        {
            get
            {
                return this.m_TypeField;
            }
            set
            {
                this.m_TypeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string SIID
        {
            get
            {
                return this.m_SIIDField;
            }
            set
            {
                this.m_SIIDField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Version
        {
            get
            {
                return this.m_VersionField;
            }
            set
            {
                this.m_VersionField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DeviceID
        {
            get
            {
                return this.m_DeviceIDField;
            }
            set
            {
                this.m_DeviceIDField = value;
            }
        }

        public VALMEMEXItem GetVALMEMEXItem(string itemTag)
        {
            foreach (Item i in Items)
            {
                if (i is VALMEMEXItem && (i as VALMEMEXItem).Item == itemTag)
                    return i as VALMEMEXItem;
            }
            return null;
        }

        public ConfigItem GetConfigItem(string itemTag)
        {
            foreach (Item i in Items)
            {
                if (i is ConfigItem && (i as ConfigItem).Item == itemTag)
                    return i as ConfigItem;
            }
            return null;
        }

        public ConfigPackage GetConfigPackage(string typeTag)
        {
            foreach (Item i in Items)
            {
                if (i is ConfigPackage && (i as ConfigPackage).Type == typeTag)
                    return i as ConfigPackage;
            }
            return null;
        }

        public ConfigPackage GetConfigPackage(string typeTag, string nameTag)
        {
            foreach (Item i in Items)
            {
                ConfigPackage cp = i as ConfigPackage;
                if (cp != null)
                    if (cp.Type == typeTag && cp.Name == nameTag)
                        return i as ConfigPackage;
            }
            return null;
        }
    }
    #endregion

}
