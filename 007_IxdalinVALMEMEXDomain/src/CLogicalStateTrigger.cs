/*
 * Holds one logical-state trigger: a logical state plus three trigger responses, each kept as an
 * enum field and also offered as a string property that converts through LogicalStatesOptions or
 * TriggerOptions. The enum properties carry no XmlIgnore, so they are what XML serialization
 * writes. The string twins are XmlIgnore, and for the three responses they are what the
 * SmartPropertyGrid shows as drop-down lists. Id and BelongToPointTypes are neither serialized nor
 * shown in the grid.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using VisualHint.SmartPropertyGrid;

namespace Ixdalin.VALMEMEX.Domain
{
    [TypeConverter(typeof(GlobalizedObjectConverter))]
    public class CLogicalStateTrigger : DomainObject
    {
        #region Variables

        private LogicalStatesTypes m_LogicalStatesTypes;
        private TriggerTypes m_armedResponse;
        private TriggerTypes m_disarmedResponse;
        private TriggerTypes m_iParmedResponse;
        int m_Id;
        LSPointTypes m_LSPointTypes;
        #endregion

        #region ctors

        public CLogicalStateTrigger()
        {
        }

        /// <summary>
        /// Copies the logical state and the three responses only, so a copy's Id and
        /// BelongToPointTypes keep their defaults (0 and the enum's default value). A null source
        /// returns early and leaves those four fields at their defaults too, as if the
        /// parameterless constructor had run.
        /// </summary>
        public CLogicalStateTrigger(CLogicalStateTrigger lst)
        {
            if (lst == null) return;
            this.m_LogicalStatesTypes = lst.m_LogicalStatesTypes;
            this.m_armedResponse = lst.m_armedResponse;
            this.m_disarmedResponse = lst.m_disarmedResponse;
            this.m_iParmedResponse = lst.m_iParmedResponse;
        }

        #endregion

        #region Property Id

        
        [XmlIgnore]
        [Browsable(false)]
        public virtual int Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }

        #endregion

        #region Property BelongToPointTypes

        
        [XmlIgnore]
        [Browsable(false)]
        public virtual LSPointTypes BelongToPointTypes
        {
            get { return m_LSPointTypes; }
            set { m_LSPointTypes = value; }
        }

        #endregion

        #region Property LogicalState
        [Browsable(false)]
        public virtual LogicalStatesTypes LogicalState
        {
            get { return m_LogicalStatesTypes; }
            set { m_LogicalStatesTypes = value; }
        }

        /// <summary>
        /// Text form of LogicalState that is neither browsable nor serialized, so it only serves
        /// code working with display names. The setter replaces the enum with whatever
        /// ConvertFromString returns for the text.
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public virtual string LogicalStateString
        {
            get
            {
                return LogicalStatesOptions.ConvertToString(m_LogicalStatesTypes);
            }
            set
            {
                m_LogicalStatesTypes = LogicalStatesOptions.ConvertFromString(value);
            }
        }
        #endregion

        #region property ArmedResponse

        [Browsable(false)]
        public virtual TriggerTypes ArmedResponse
        {
            get { return m_armedResponse; }
            set { m_armedResponse = value; }
        }

        /// <summary>
        /// Grid-facing twin of ArmedResponse: TriggerConverter supplies the list, and each pick is
        /// turned back into the enum, so the same field changes whichever of the two properties is
        /// used. The Disarmed and IParmed pairs below work the same way.
        /// </summary>
        [TypeConverter(typeof(TriggerConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        public virtual String ArmedResponseString
        {
            get
            {
                return TriggerOptions.ConvertToString(m_armedResponse);

            }
            set
            {
                m_armedResponse = TriggerOptions.ConvertFromString(value);
            }
        }




        #endregion

        #region property DisarmedResponse

        [Browsable(false)]
        public virtual TriggerTypes DisarmedResponse
        {
            get { return m_disarmedResponse; }
            set { m_disarmedResponse = value; }
        }

        [TypeConverter(typeof(TriggerConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        public virtual String DisarmedResponseString
        {
            get
            {
                return TriggerOptions.ConvertToString(m_disarmedResponse);

            }
            set
            {
                m_disarmedResponse = TriggerOptions.ConvertFromString(value);
            }
        }




        #endregion

        #region property IParmedResponse

        [Browsable(false)]
        public virtual TriggerTypes IParmedResponse
        {
            get { return m_iParmedResponse; }
            set { m_iParmedResponse = value; }
        }

        [TypeConverter(typeof(TriggerConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        public virtual String IParmedResponseString
        {
            get
            {
                return TriggerOptions.ConvertToString(m_iParmedResponse);

            }
            set
            {
                m_iParmedResponse = TriggerOptions.ConvertFromString(value);
            }
        }




        #endregion

        #region Object

        /// <summary>
        /// Returns the same text as LogicalStateString, so the object is labelled by its logical
        /// state wherever it is shown as a string.
        /// </summary>
        public override string ToString()
        {
            return LogicalStatesOptions.ConvertToString(m_LogicalStatesTypes);
        }

        #endregion


    }
}
