/*
 * Lets the user pick one role from every role stored in the database. The constructor builds a
 * fixed dialog, loads the roles through the role DAO in a short-lived NHibernate session and fills
 * a drop-down list with them. Role reads or sets that list's selection: setting it before the
 * dialog is shown preselects a role, and reading it after OK gives the choice.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Ixdalin.VALMEMEX.Domain;
using Ixdalin.VALMEMEX.Domain.DataInterfaces;
using Ixdalin.VALMEMEX.Persistence;
using NHibernate;

namespace Ixdalin.VALMEMEX.Win.UI
{
    /// <summary>
    /// Picks the role of an operator (Manage Operator Roles): the roles of the database in a list,
    /// the operator's current one selected; OK keeps the choice in Role.
    /// </summary>
    public class OperatorRoleSelectionForm : IxdalinForm
    {
        private ComboBox m_RolesComboBox;

        public OperatorRoleSelectionForm()
        {
            Text = Program.ResourceManager.GetString("Role");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(300, 80);

            m_RolesComboBox = new ComboBox();
            // DropDownList lets the user only pick a listed role, never type one.
            m_RolesComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            m_RolesComboBox.Location = new Point(12, 12);
            m_RolesComboBox.Size = new Size(276, 21);

            Button okButton = new Button();
            okButton.Text = Program.ResourceManager.GetString("OK");
            okButton.DialogResult = DialogResult.OK;
            okButton.Location = new Point(132, 45);
            Button cancelButton = new Button();
            cancelButton.Text = Program.ResourceManager.GetString("Cancel");
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Location = new Point(213, 45);

            Controls.Add(m_RolesComboBox);
            Controls.Add(okButton);
            Controls.Add(cancelButton);
            AcceptButton = okButton;
            CancelButton = cancelButton;

            IValmemexRoleDao dao = new NHibernateDaoFactory().GetValmemexRoleDao();
            // The session is disposed as soon as the roles are in the list, so the role objects
            // the combo box holds are no longer attached to any session.
            using (ISession session = NHibernateSessionManager.Instance.GetNewSession())
            {
                List<ValmemexRole> roles = dao.GetAll(session);
                // With no DisplayMember set, the list shows each role through its ToString.
                m_RolesComboBox.Items.AddRange(roles.ToArray());
            }
        }

        /// <summary>
        /// Gets or sets the selected role.
        /// </summary>
        public ValmemexRole Role
        {
            get { return m_RolesComboBox.SelectedItem as ValmemexRole; }
            // The setter finds the item through the list's Equals lookup, so a role loaded in
            // another session is selected only if ValmemexRole's equality matches it; the getter
            // returns null when nothing is selected.
            set { m_RolesComboBox.SelectedItem = value; }
        }
    }
}
