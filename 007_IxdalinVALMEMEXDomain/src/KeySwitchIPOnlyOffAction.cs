/*
 * Key switch action holding a set of internal programs that are only switched off. The bit set
 * itself is excluded from XML. Its Int32 Value is serialized through InternalProgramsBitMask
 * instead.
 */
using System;
using VisualHint.SmartPropertyGrid;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Ixdalin.VALMEMEX.Domain
{
    public class KeySwitchIPOnlyOffAction : KeySwitchAction
    {
        /// <summary>
        /// Created together with the action, so the getter has a bit set until its setter replaces
        /// it.
        /// </summary>
        private InternalProgramBitSet m_InternalPrograms = new InternalProgramBitSet();

        [ReadOnly(true)]
        [XmlIgnore]
        public virtual InternalProgramBitSet InternalProgramsOnlyOff
        {
            get
            {
                return m_InternalPrograms;
            }
            set
            {
                m_InternalPrograms = value;
            }
        }

        [BrowsableLevel((BrowsableLevelTypes.Engineering))]
        public virtual Int32 InternalProgramsBitMask
        {
            get
            {
                // Goes through the current bit set, so swapping InternalProgramsOnlyOff changes
                // what this mask shows.
                return InternalProgramsOnlyOff.Value;
            }
            set
            {
                InternalProgramsOnlyOff.Value = value;
            }
        }

        public KeySwitchIPOnlyOffAction()
        {
            KeySwitchOperationType = KeySwitchOperationTypes.InternalProgramOnlyOff;
        }
    }
}
