namespace Ixdalin.VALMEMEX.GenericConfig {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ConfigItem : Item {
        
        private string itemField;
        
        private string valueField;

        private string secondaryValueField;
        
        private string thirdValueField;

        public ConfigItem() {
        }

        public ConfigItem(string item, string value)
        {
            this.itemField = item;
            this.valueField = value;
        }

        public ConfigItem(string item, string value, string secondValue)
        {
            this.itemField = item;
            this.valueField = value;
            this.secondaryValueField = secondValue;
        }

        public ConfigItem(string item, string value, string secondValue, string thirdValue)
        {
            this.itemField = item;
            this.valueField = value;
            this.secondaryValueField = secondValue;
            this.thirdValueField = thirdValue;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="Second_Value")]
        public string SecondValue
        {
            get
            {
                return this.secondaryValueField;
            }
            set
            {
                this.secondaryValueField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "Third_Value")]
        [System.ComponentModel.DisplayName("Third_Value")]
        public string ThirdValue
        {
            get
            {
                return this.thirdValueField;
            }
            set
            {
                this.thirdValueField = value;
            }
        }
    }
}
