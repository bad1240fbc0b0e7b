namespace Ixdalin.VALMEMEX.Domain
{
    using System.Xml.Serialization;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class BehaviorProfile {
        
        private BehaviorProfileSupportedDevices supportedDevicesField = new BehaviorProfileSupportedDevices();
        
        private string numberOfDevicesThatCanBeBypassedInAnAreaField;
        
        private string numberOfTimesaDeviceCanBeBypassedInAnAreaField;
        
        private YesOrNoType changeArmingStateField;
        
        private YesOrNoType unvacatedPremisesField;
        
        private YesOrNoType armEvenIfUnableToAutoBypassField;
        
        private string waitToBypassTimeField;
        
        private string swingerBypassReturnTimeField;
        
        private YesOrNoType sendClosingReportToCentralStationField;
        
        private YesOrNoType doesCPAHaveRelationshipWithAllAreasField;

        private System.Collections.Generic.List<BehaviorProfileTriggerResponse> triggerResponseDefinitionsField = new System.Collections.Generic.List<BehaviorProfileTriggerResponse>();

        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string NumberOfDevicesThatCanBeBypassedInAnArea {
            get {
                return this.numberOfDevicesThatCanBeBypassedInAnAreaField;
            }
            set {
                this.numberOfDevicesThatCanBeBypassedInAnAreaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string NumberOfTimesaDeviceCanBeBypassedInAnArea {
            get {
                return this.numberOfTimesaDeviceCanBeBypassedInAnAreaField;
            }
            set {
                this.numberOfTimesaDeviceCanBeBypassedInAnAreaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute()]
        public YesOrNoType ChangeArmingState {
            get {
                return this.changeArmingStateField;
            }
            set {
                this.changeArmingStateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute()]
        public YesOrNoType UnvacatedPremises {
            get {
                return this.unvacatedPremisesField;
            }
            set {
                this.unvacatedPremisesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute()]
        public YesOrNoType ArmEvenIfUnableToAutoBypass {
            get {
                return this.armEvenIfUnableToAutoBypassField;
            }
            set {
                this.armEvenIfUnableToAutoBypassField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string WaitToBypassTime {
            get {
                return this.waitToBypassTimeField;
            }
            set {
                this.waitToBypassTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string SwingerBypassReturnTime {
            get {
                return this.swingerBypassReturnTimeField;
            }
            set {
                this.swingerBypassReturnTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute()]
        public YesOrNoType SendClosingReportToCentralStation {
            get {
                return this.sendClosingReportToCentralStationField;
            }
            set {
                this.sendClosingReportToCentralStationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute()]
        public YesOrNoType DoesCPAHaveRelationshipWithAllAreas {
            get {
                return this.doesCPAHaveRelationshipWithAllAreasField;
            }
            set {
                this.doesCPAHaveRelationshipWithAllAreasField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute()]
        public BehaviorProfileSupportedDevices SupportedDevices {
            get {
                return this.supportedDevicesField;
            }
            set {
                this.supportedDevicesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("TriggerResponse", IsNullable=false)]
        public System.Collections.Generic.List<BehaviorProfileTriggerResponse> TriggerResponseDefinitions {
            get {
                return this.triggerResponseDefinitionsField;
            }
            set {
                this.triggerResponseDefinitionsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class BehaviorProfileSupportedDevices {
        
        private System.Collections.Generic.List<BehaviorProfileSupportedDevicesDeviceType> deviceTypeField = new System.Collections.Generic.List<BehaviorProfileSupportedDevicesDeviceType>();
        
        [System.Xml.Serialization.XmlElementAttribute("DeviceType")]
        public System.Collections.Generic.List<BehaviorProfileSupportedDevicesDeviceType> DeviceType {
            get {
                return this.deviceTypeField;
            }
            set {
                this.deviceTypeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class BehaviorProfileSupportedDevicesDeviceType {
        
        private System.Collections.Generic.List<BehaviorProfileSupportedDevicesDeviceTypeTrigger> supportedTriggersField = new System.Collections.Generic.List<BehaviorProfileSupportedDevicesDeviceTypeTrigger>();
        
        private DeviceType nameField;
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Trigger", IsNullable=false)]
        public System.Collections.Generic.List<BehaviorProfileSupportedDevicesDeviceTypeTrigger> SupportedTriggers {
            get {
                return this.supportedTriggersField;
            }
            set {
                this.supportedTriggersField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public DeviceType Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class BehaviorProfileSupportedDevicesDeviceTypeTrigger : TriggerType {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class TriggerType {
        
        private ResponseType disarmedResponseField;
        
        private ResponseType armedResponseField;

        private ResponseType iParmedResponseField;
        
        private string nameField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ResponseType DisarmedResponse {
            get {
                return this.disarmedResponseField;
            }
            set {
                this.disarmedResponseField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ResponseType ArmedResponse {
            get {
                return this.armedResponseField;
            }
            set {
                this.armedResponseField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ResponseType IParmedResponse {
            get {
                return this.iParmedResponseField;
            }
            set {
                this.iParmedResponseField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ResponseType {
        
        private string triggerField;
        
        private string triggerModifierField;
        
        private string triggerResponseField;
        
        private string triggerResponseModifierField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Trigger {
            get {
                return this.triggerField;
            }
            set {
                this.triggerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TriggerModifier {
            get {
                return this.triggerModifierField;
            }
            set {
                this.triggerModifierField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TriggerResponse {
            get {
                return this.triggerResponseField;
            }
            set {
                this.triggerResponseField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TriggerResponseModifier {
            get {
                return this.triggerResponseModifierField;
            }
            set {
                this.triggerResponseModifierField = value;
            }
        }
    }
}
