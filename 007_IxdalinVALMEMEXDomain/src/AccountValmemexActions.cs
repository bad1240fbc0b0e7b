/*
 * Keeps four account permission flags (view, create, update, delete) as checkboxes for a property
 * grid and packs them into one integer for storage. The integer form exists only in Value: its
 * getter encodes the four booleans and its setter decodes an integer back into them by bit masks.
 * None and All are hidden shortcuts computed from Value, and ToString uses them to pick a None,
 * All or Partial display string from the resource manager.
 */
using System.ComponentModel;
using System.Windows.Forms.Design;
using System.Xml.Serialization;
using Ixdalin.Utilities;
using VisualHint.SmartPropertyGrid;

namespace Ixdalin.VALMEMEX.Domain
{
    [TypeConverter(typeof(GlobalizedObjectConverter))]
    public class AccountValmemexActions
    {
        /// <summary>
        /// The four booleans are the only stored state; Value, None and All are recomputed from
        /// them on every read, so nothing else has to be kept in step.
        /// </summary>
        private bool m_ViewAccount;
        private bool m_CreateAccount;
        private bool m_UpdateAccount;
        private bool m_DeleteAccount;

        /// <summary>
        /// Each action owns one bit, and All is the OR of the four: 0x1 | 0x2 | 0x4 | 0x8 = 0xF.
        /// </summary>
        private enum AccountActionBits
        {
            None = 0x0,
            ViewAccount = 0x0001,
            CreateAccount = 0x0002,
            UpdateAccount = 0x0004,
            DeleteAccount = 0x0008,
            All = 0xF,
        }

        /// <summary>
        /// SortedProperty 2 puts the four action checkboxes between the hidden None (1) and All (3)
        /// entries.
        /// </summary>
        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs(new[] {"", ""})]
        [PropertyLook(typeof (PropertyCheckboxLook))]
        [SortedProperty(2)]
        public virtual bool ViewAccount
        {
            get { return m_ViewAccount; }
            set { m_ViewAccount = value; }
        }

        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs(new[] {"", ""})]
        [PropertyLook(typeof (PropertyCheckboxLook))]
        [SortedProperty(2)]
        public virtual bool CreateAccount
        {
            get { return m_CreateAccount; }
            set { m_CreateAccount = value; }
        }

        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs(new[] {"", ""})]
        [PropertyLook(typeof (PropertyCheckboxLook))]
        [SortedProperty(2)]
        public virtual bool UpdateAccount
        {
            get { return m_UpdateAccount; }
            set { m_UpdateAccount = value; }
        }

        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs(new[] {"", ""})]
        [PropertyLook(typeof (PropertyCheckboxLook))]
        [SortedProperty(2)]
        public virtual bool DeleteAccount
        {
            get { return m_DeleteAccount; }
            set { m_DeleteAccount = value; }
        }

        [Browsable(false)]
        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs(new[] {"", ""})]
        [PropertyLook(typeof (PropertyCheckboxLook))]
        [SortedProperty(1)]
        public virtual bool None
        {
            get { return Value == (int) AccountActionBits.None; }

            // Assigning false does not leave the flags alone: it sets Value to All and turns every
            // action on.
            set { Value = value ? (int) AccountActionBits.None : (int) AccountActionBits.All; }
        }

        [Browsable(false)]
        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs(new[] {"", ""})]
        [PropertyLook(typeof (PropertyCheckboxLook))]
        [SortedProperty(3)]
        public virtual bool All
        {
            get { return Value == (int) AccountActionBits.All; }

            set { Value = value ? (int) AccountActionBits.All : (int) AccountActionBits.None; }
        }

        [Browsable(false)]
        public virtual int Value
        {
            get
            {
                // The flags are listed in ascending mask order, View to Delete, which is the order
                // the setter decodes; None and All rely on the result equalling 0 and 0xF.
                return OperationSet.BitSetToDecimal(new[]
                                                    {
                                                        ViewAccount,
                                                        CreateAccount,
                                                        UpdateAccount,
                                                        DeleteAccount
                                                    });
            }

            set
            {
                // Each flag is tested against its own mask, and only the low four bits are read.
                // For 5 (0b0101), View and Update become true and Create and Delete become false;
                // 0x13 gives the same result as 0x3.
                ViewAccount = ((value & (int) AccountActionBits.ViewAccount) == (int) AccountActionBits.ViewAccount);
                CreateAccount = ((value & (int) AccountActionBits.CreateAccount) == (int) AccountActionBits.CreateAccount);
                UpdateAccount = ((value & (int) AccountActionBits.UpdateAccount) == (int) AccountActionBits.UpdateAccount);
                DeleteAccount = ((value & (int) AccountActionBits.DeleteAccount) == (int) AccountActionBits.DeleteAccount);
            }
        }

        /// <summary>
        /// The hash is the packed flags, so it changes whenever a checkbox is toggled.
        /// </summary>
        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }

        public override string ToString()
        {
            // None is checked first, so an all-false set reports None; any mix short of all four
            // reports Partial.
            if (None)
            {
                return GlobalizedResourceManager.GetString("AccountValmemexActions.None.DisplayName");
            }
            else if (All)
            {
                return GlobalizedResourceManager.GetString("AccountValmemexActions.All.DisplayName");
            }
            else // (Partial)
            {
                return GlobalizedResourceManager.GetString("AccountValmemexActions.Partial.DisplayName");
            }
        }
    }
}
