/*
 * Holds fourteen on/off program flags in one bool array and shows them in a property grid as
 * checkboxes, with None and All as shortcut boxes. Value turns the whole set into an integer and
 * back, where flag N is bit N-1: flag 1 is worth 1 and flag 14 is worth 8192. None and All are
 * read from Value and write to Value, so ticking or unticking either one rewrites all fourteen
 * flags at once. ToString returns a localized label for the empty set and the full set, and
 * otherwise lists the 1-based numbers of the set flags.
 */
using System.Collections.Generic;
using System.Text;
using Ixdalin.Utilities;
using Ixdalin.Utilities.Reflection;
using VisualHint.SmartPropertyGrid;
using System.ComponentModel;

namespace Ixdalin.VALMEMEX.Domain
{
    [TypeConverter(typeof(GlobalizedObjectConverter))]
    public class InternalProgramBitSet
    {
        #region Private Variables

        /// <summary>
        /// These masks are used by the Value setter and by None and All. InternalProgramN is 2 to
        /// the power N-1, and All is the sum of all fourteen masks: 2^14 - 1 = 16383. A new flag
        /// needs a mask here, a larger All, a larger array and changes to both halves of Value.
        /// </summary>
        private enum InternalProgramBits
        {
            None = 0,
            InternalProgram1 = 1,
            InternalProgram2 = 2,
            InternalProgram3 = 4,
            InternalProgram4 = 8,
            InternalProgram5 = 16,
            InternalProgram6 = 32,
            InternalProgram7 = 64,
            InternalProgram8 = 128,
            InternalProgram9 = 256,
            InternalProgram10 = 512,
            InternalProgram11 = 1024,
            InternalProgram12 = 2048,
            InternalProgram13 = 4096,
            InternalProgram14 = 8192,
            All = 16383,
        }

        /// <summary>
        /// Backing store for every flag property; index N-1 holds InternalProgramN. Its length of
        /// 14 must match the enum and the number of properties, because ToString walks the array by
        /// Length while Value names the properties one by one.
        /// </summary>
        private bool[] m_InternalProgram = new bool[14];

        #endregion

        #region Public Functions / Properties

        /// <summary>
        /// Returns the backing array itself, not a copy, so writing an element changes that flag
        /// and what Value and ToString report. It is hidden from the grid, which edits the flags
        /// through the numbered properties instead.
        /// </summary>
        [Browsable(false)]
        public virtual bool[] InternalProgram
        {
            get
            {
                return m_InternalProgram;
            }
        }

        /// <summary>
        /// Each numbered property reads and writes one array slot. SortedProperty runs from 2 to
        /// 15, so the grid lists None (1) first, then the fourteen flags in order, then All (99)
        /// last.
        /// </summary>
        [DisplayName("1")]
        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs(new string[] { "", "" })]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        [SortedProperty(2)]
        public virtual bool InternalProgram1
        {
            get { return m_InternalProgram[0]; }
            set { m_InternalProgram[0] = value; }
        }
        

        [DisplayName("2")]
        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs(new string[] { "", "" })]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        [SortedProperty(3)]
        public virtual bool InternalProgram2
        {
            get { return m_InternalProgram[1]; }
            set { m_InternalProgram[1] = value; }
        }        

        [DisplayName("3")]
        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs(new string[] { "", "" })]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        [SortedProperty(4)]
        public virtual bool InternalProgram3
        {
            get { return m_InternalProgram[2]; }
            set { m_InternalProgram[2] = value; }
        }

        [DisplayName("4")]
        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs(new string[] { "", "" })]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        [SortedProperty(5)]
        public virtual bool InternalProgram4
        {
            get { return m_InternalProgram[3]; }
            set { m_InternalProgram[3] = value; }
        }

        [DisplayName("5")]
        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs(new string[] { "", "" })]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        [SortedProperty(6)]
        public virtual bool InternalProgram5
        {
            get { return m_InternalProgram[4]; }
            set { m_InternalProgram[4] = value; }
        }

        [DisplayName("6")]
        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs(new string[] { "", "" })]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        [SortedProperty(7)]
        public virtual bool InternalProgram6
        {
            get { return m_InternalProgram[5]; }
            set { m_InternalProgram[5] = value; }
        }

        [DisplayName("7")]
        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs(new string[] { "", "" })]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        [SortedProperty(8)]
        public virtual bool InternalProgram7
        {
            get { return m_InternalProgram[6]; }
            set { m_InternalProgram[6] = value; }
        }        

        [DisplayName("8")]
        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs(new string[] { "", "" })]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        [SortedProperty(9)]
        public virtual bool InternalProgram8
        {
            get { return m_InternalProgram[7]; }
            set { m_InternalProgram[7] = value; }
        }

        [DisplayName("9")]
        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs(new string[] { "", "" })]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        [SortedProperty(10)]
        public virtual bool InternalProgram9
        {
            get { return m_InternalProgram[8]; }
            set { m_InternalProgram[8] = value; }
        }

        [DisplayName("10")]
        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs(new string[] { "", "" })]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        [SortedProperty(11)]
        public virtual bool InternalProgram10
        {
            get { return m_InternalProgram[9]; }
            set { m_InternalProgram[9] = value; }
        }

        [DisplayName("11")]
        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs(new string[] { "", "" })]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        [SortedProperty(12)]
        public virtual bool InternalProgram11
        {
            get { return m_InternalProgram[10]; }
            set { m_InternalProgram[10] = value; }
        }

        [DisplayName("12")]
        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs(new string[] { "", "" })]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        [SortedProperty(13)]
        public virtual bool InternalProgram12
        {
            get { return m_InternalProgram[11]; }
            set { m_InternalProgram[11] = value; }
        }

        [DisplayName("13")]
        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs(new string[] { "", "" })]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        [SortedProperty(14)]
        public virtual bool InternalProgram13
        {
            get { return m_InternalProgram[12]; }
            set { m_InternalProgram[12] = value; }
        }

        [DisplayName("14")]
        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs(new string[] { "", "" })]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        [SortedProperty(15)]
        public virtual bool InternalProgram14
        {
            get { return m_InternalProgram[13]; }
            set { m_InternalProgram[13] = value; }
        }
               

        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs(new string[] { "", "" })]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        [SortedProperty(1)]
        public virtual bool None
        {
            // True only when Value is 0, that is, when no flag is set. Setting true clears every
            // flag. Setting false writes All and so sets every flag, which means unticking None in
            // the grid turns on all fourteen programs.
            get { return Value == (int)InternalProgramBits.None; }
            set { Value = value ? (int)InternalProgramBits.None : (int)InternalProgramBits.All; }
        }

        
        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs(new string[] { "", "" })]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        [SortedProperty(99)]
        public virtual bool All
        {
            // True only when Value is 16383, with every flag set. Setting false writes 0 and
            // clears every flag, not only the last one ticked.
            get { return Value == (int)InternalProgramBits.All; }
            set { Value = value ? (int)InternalProgramBits.All : (int)InternalProgramBits.None; }
        }

        [Browsable(false)]
        public virtual int Value
        {
            get
            {
                // Passes the flags to BitSet.BitSetToDecimal in order 1 to 14. Reading back what
                // the setter wrote therefore depends on that helper treating the first element as
                // bit 0, as the setter does.
                return BitSet.BitSetToDecimal(new List<bool>(new bool[]
                {
                    InternalProgram1, InternalProgram2, InternalProgram3, InternalProgram4, 
                    InternalProgram5, InternalProgram6, InternalProgram7, InternalProgram8,
                    InternalProgram9, InternalProgram10, InternalProgram11, InternalProgram12,
                    InternalProgram13, InternalProgram14
                }));
            }
            set
            {
                // Each flag becomes true when its mask bit is set in value, and bits above the
                // fourteenth are ignored. Example: value 5 is 1 + 4, so flags 1 and 3 become true
                // and the other twelve false; value 16384 clears every flag.
                InternalProgram1 = ((value & (int)InternalProgramBits.InternalProgram1) == (int)InternalProgramBits.InternalProgram1);
                InternalProgram2 = ((value & (int)InternalProgramBits.InternalProgram2) == (int)InternalProgramBits.InternalProgram2);
                InternalProgram3 = ((value & (int)InternalProgramBits.InternalProgram3) == (int)InternalProgramBits.InternalProgram3);
                InternalProgram4 = ((value & (int)InternalProgramBits.InternalProgram4) == (int)InternalProgramBits.InternalProgram4);

                InternalProgram5 = ((value & (int)InternalProgramBits.InternalProgram5) == (int)InternalProgramBits.InternalProgram5);
                InternalProgram6 = ((value & (int)InternalProgramBits.InternalProgram6) == (int)InternalProgramBits.InternalProgram6);
                InternalProgram7 = ((value & (int)InternalProgramBits.InternalProgram7) == (int)InternalProgramBits.InternalProgram7);
                InternalProgram8 = ((value & (int)InternalProgramBits.InternalProgram8) == (int)InternalProgramBits.InternalProgram8);

                InternalProgram9 = ((value & (int)InternalProgramBits.InternalProgram9) == (int)InternalProgramBits.InternalProgram9);
                InternalProgram10 = ((value & (int)InternalProgramBits.InternalProgram10) == (int)InternalProgramBits.InternalProgram10);
                InternalProgram11 = ((value & (int)InternalProgramBits.InternalProgram11) == (int)InternalProgramBits.InternalProgram11);
                InternalProgram12 = ((value & (int)InternalProgramBits.InternalProgram12) == (int)InternalProgramBits.InternalProgram12);
                InternalProgram13 = ((value & (int)InternalProgramBits.InternalProgram13) == (int)InternalProgramBits.InternalProgram13);
                InternalProgram14 = ((value & (int)InternalProgramBits.InternalProgram14) == (int)InternalProgramBits.InternalProgram14);

            }
        }

        public override string ToString()
        {
            // None is tested before All, so an empty set returns the None label. Both cannot be
            // true at once, since Value cannot be 0 and 16383 together.
            if (None)
            {
                return GlobalizedResourceManager.GetString("InternalProgramBitSet.None.DisplayName");
            }

            if (All)
            {

                return GlobalizedResourceManager.GetString("InternalProgramBitSet.All.DisplayName");
            }

            // Builds a comma-separated list of 1-based flag numbers, for example "1, 3, 14" when
            // slots 0, 2 and 13 are set.
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < m_InternalProgram.Length; i++)
            {
                if (m_InternalProgram[i])
                {
                    // The separator is added only after something has been written, so the text
                    // never starts with a comma.
                    if (sb.Length > 0)
                    {
                        sb.Append(", ");
                    }
                    // The slot index starts at 0, so adding 1 makes the text match each checkbox's
                    // DisplayName.
                    sb.Append(i + 1);
                }
            }
            return sb.ToString();
        }
        #endregion
    }
}
