/*
 * Key switch action that carries a set of internal programs to switch on and off. The bit set
 * object is not serialized. InternalProgramsBitMask exposes its Value as an Int32, and that is
 * what XML holds.
 */
using System;
using VisualHint.SmartPropertyGrid;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Ixdalin.VALMEMEX.Domain
{
    public class KeySwitchIPOnOffAction : KeySwitchAction
    {
        /// <summary>
        /// Created together with the action, so the getter returns a bit set unless the setter
        /// replaces it.
        /// </summary>
        private InternalProgramBitSet m_InternalPrograms = new InternalProgramBitSet();

        [ReadOnly(true)]
        [XmlIgnore]
        public virtual InternalProgramBitSet InternalProgramsOnOff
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
                // Reads and writes the Value of whichever bit set is current, so replacing
                // InternalProgramsOnOff changes what this property returns.
                return InternalProgramsOnOff.Value;
            }
            set
            {
                InternalProgramsOnOff.Value = value;
            }
        }

        public KeySwitchIPOnOffAction()
        {
            KeySwitchOperationType = KeySwitchOperationTypes.InternalProgramOnOff;
        }
    }
}
