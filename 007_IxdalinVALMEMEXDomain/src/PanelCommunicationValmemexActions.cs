/*
 * Keeps nine panel-communication permission flags as grid checkboxes and packs them into one
 * integer, using the same scheme as the account actions. The booleans are the state. Value encodes
 * them into an integer and decodes an integer back by bit masks. None, All, GetHashCode and
 * ToString are all computed from Value on each call, so every flag change shows up in them at
 * once.
 */
using System.ComponentModel;
using System.Windows.Forms.Design;
using System.Xml.Serialization;
using Ixdalin.Utilities;
using VisualHint.SmartPropertyGrid;

namespace Ixdalin.VALMEMEX.Domain
{
    [TypeConverter(typeof(GlobalizedObjectConverter))]
    public class PanelCommunicationValmemexActions
    {
        /// <summary>
        /// The nine fields are the only stored state; each one has a single bit in
        /// PanelCommunicationActionBits.
        /// </summary>
        private bool m_ConnectToPanel;
        private bool m_SendToPanel;
        private bool m_RetrieveFromPanel;
        private bool m_RunPanelDiagnostics;
        private bool m_MapCleanup;
        private bool m_UpdateFirmware;
        private bool m_ChangeValmemexPasscode;
        private bool m_AddChangeDeleteUsers;
        private bool m_AddChangeDeleteUsersAndProfiles;

        /// <summary>
        /// The masks double from 0x0001 to 0x0100, one per flag, and All is their OR, 0x01FF or
        /// 511. Adding a flag therefore means adding a mask, widening All, and extending both the
        /// Value getter list and the setter.
        /// </summary>
        private enum PanelCommunicationActionBits
        {
            None = 0x0,
            ConnectToPanel = 0x0001,
            SendToPanel = 0x0002,
            RetrieveFromPanel = 0x0004,
            RunPanelDiagnostics = 0x0008,
            MapCleanup = 0x0010,
            UpdateFirmware = 0x0020,
            ChangeValmemexPasscode = 0x0040,
            AddChangeDeleteUsers = 0x0080,
            AddChangeDeleteUsersAndProfiles = 0x0100,
            All = 0x01FF,
        }

        /// <summary>
        /// SortedProperty 2 places the nine checkboxes between the hidden None (1) and All (3)
        /// entries.
        /// </summary>
        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs(new[] {"", ""})]
        [PropertyLook(typeof (PropertyCheckboxLook))]
        [SortedProperty(2)]
        public virtual bool ConnectToPanel
        {
            get { return m_ConnectToPanel; }
            set { m_ConnectToPanel = value; }
        }

        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs(new[] {"", ""})]
        [PropertyLook(typeof (PropertyCheckboxLook))]
        [SortedProperty(2)]
        public virtual bool SendToPanel
        {
            get { return m_SendToPanel; }
            set { m_SendToPanel = value; }
        }

        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs(new[] {"", ""})]
        [PropertyLook(typeof (PropertyCheckboxLook))]
        [SortedProperty(2)]
        public virtual bool RetrieveFromPanel
        {
            get { return m_RetrieveFromPanel; }
            set { m_RetrieveFromPanel = value; }
        }

        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs(new[] {"", ""})]
        [PropertyLook(typeof (PropertyCheckboxLook))]
        [SortedProperty(2)]
        public virtual bool RunPanelDiagnostics
        {
            get { return m_RunPanelDiagnostics; }
            set { m_RunPanelDiagnostics = value; }
        }

        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs(new[] {"", ""})]
        [PropertyLook(typeof (PropertyCheckboxLook))]
        [SortedProperty(2)]
        public virtual bool MapCleanup
        {
            get { return m_MapCleanup; }
            set { m_MapCleanup = value; }
        }

        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs(new[] {"", ""})]
        [PropertyLook(typeof (PropertyCheckboxLook))]
        [SortedProperty(2)]
        public virtual bool UpdateFirmware
        {
            get { return m_UpdateFirmware; }
            set { m_UpdateFirmware = value; }
        }

        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs(new[] {"", ""})]
        [PropertyLook(typeof (PropertyCheckboxLook))]
        [SortedProperty(2)]
        public virtual bool ChangeValmemexPasscode
        {
            get { return m_ChangeValmemexPasscode; }
            set { m_ChangeValmemexPasscode = value; }
        }

        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs(new[] {"", ""})]
        [PropertyLook(typeof (PropertyCheckboxLook))]
        [SortedProperty(2)]
        public virtual bool AddChangeDeleteUsers
        {
            get { return m_AddChangeDeleteUsers; }
            set { m_AddChangeDeleteUsers = value; }
        }

        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs(new[] {"", ""})]
        [PropertyLook(typeof (PropertyCheckboxLook))]
        [SortedProperty(2)]
        public virtual bool AddChangeDeleteUsersAndProfiles
        {
            get { return m_AddChangeDeleteUsersAndProfiles; }
            set { m_AddChangeDeleteUsersAndProfiles = value; }
        }

        [Browsable(false)]
        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs(new[] {"", ""})]
        [PropertyLook(typeof (PropertyCheckboxLook))]
        [SortedProperty(1)]
        public virtual bool None
        {
            // True only when Value is 0, that is, when all nine flags are false.
            get { return Value == (int) PanelCommunicationActionBits.None; }

            // Setting false turns every flag on, rather than restoring an earlier selection.
            set { Value = value ? (int) PanelCommunicationActionBits.None : (int) PanelCommunicationActionBits.All; }
        }

        [Browsable(false)]
        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs(new[] {"", ""})]
        [PropertyLook(typeof (PropertyCheckboxLook))]
        [SortedProperty(3)]
        public virtual bool All
        {
            // True only when all nine bits are set; with eight of nine set, ToString gives
            // Partial.
            get { return Value == (int) PanelCommunicationActionBits.All; }

            set { Value = value ? (int) PanelCommunicationActionBits.All : (int) PanelCommunicationActionBits.None; }
        }

        [Browsable(false)]
        public virtual int Value
        {
            get
            {
                // The flags are listed in ascending mask order, ConnectToPanel (0x1) to
                // AddChangeDeleteUsersAndProfiles (0x100), which is the order the setter decodes;
                // None and All depend on the result equalling 0 and 0x1FF. The trailing comma is
                // allowed in C# array initializers and adds no element.
                return OperationSet.BitSetToDecimal(new[]
                                                    {
                                                        ConnectToPanel,
                                                        SendToPanel,
                                                        RetrieveFromPanel,
                                                        RunPanelDiagnostics,
                                                        MapCleanup,
                                                        UpdateFirmware,
                                                        ChangeValmemexPasscode,
                                                        AddChangeDeleteUsers,
                                                        AddChangeDeleteUsersAndProfiles,
                                                    });
            }

            set
            {
                // Each flag is true when its bit is set, and bits above 0x100 are ignored. For
                // example, 10 (0x0A) sets SendToPanel (0x2) and RunPanelDiagnostics (0x8) and
                // clears the other seven; 0x20A gives the same result.
                ConnectToPanel = (value & (int) PanelCommunicationActionBits.ConnectToPanel) == (int) PanelCommunicationActionBits.ConnectToPanel;
                SendToPanel = (value & (int) PanelCommunicationActionBits.SendToPanel) == (int) PanelCommunicationActionBits.SendToPanel;
                RetrieveFromPanel = (value & (int) PanelCommunicationActionBits.RetrieveFromPanel) == (int) PanelCommunicationActionBits.RetrieveFromPanel;
                RunPanelDiagnostics = (value & (int) PanelCommunicationActionBits.RunPanelDiagnostics) == (int) PanelCommunicationActionBits.RunPanelDiagnostics;
                MapCleanup = (value & (int) PanelCommunicationActionBits.MapCleanup) == (int) PanelCommunicationActionBits.MapCleanup;
                UpdateFirmware = (value & (int) PanelCommunicationActionBits.UpdateFirmware) == (int) PanelCommunicationActionBits.UpdateFirmware;
                ChangeValmemexPasscode = (value & (int) PanelCommunicationActionBits.ChangeValmemexPasscode) == (int) PanelCommunicationActionBits.ChangeValmemexPasscode;
                AddChangeDeleteUsers = (value & (int) PanelCommunicationActionBits.AddChangeDeleteUsers) == (int) PanelCommunicationActionBits.AddChangeDeleteUsers;
                AddChangeDeleteUsersAndProfiles = (value & (int) PanelCommunicationActionBits.AddChangeDeleteUsersAndProfiles) == (int) PanelCommunicationActionBits.AddChangeDeleteUsersAndProfiles;
            }
        }

        /// <summary>
        /// The hash is the packed flags, so it moves with any checkbox change, and two sets with
        /// identical flags hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }

        public override string ToString()
        {
            // None is tested before All; a mix such as 0x0A returns the Partial display string.
            if (None)
            {
                return GlobalizedResourceManager.GetString("PanelCommunicationValmemexActions.None.DisplayName");
            }
            else if (All)
            {
                return GlobalizedResourceManager.GetString("PanelCommunicationValmemexActions.All.DisplayName");
            }
            else // (Partial)
            {
                return GlobalizedResourceManager.GetString("PanelCommunicationValmemexActions.Partial.DisplayName");
            }
        }
    }
}
