// Stand-in for IPAddressControlLib (third-party): an IPv4 address entry control of four number fields,
// built on Windows Forms. Text is "a.b.c.d" ("..." when blank); each field takes up to three digits, '.'
// after a field's digits or a full field moves on to the next one with its digits selected (typing replaces
// them); TextChanged is raised on every change. Range checks are left
// to the callers (they read GetLowerFieldRange/GetUpperFieldRange in their TextChanged handlers).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace IPAddressControlLib
{
    public class IPAddressControl : UserControl
    {
        public enum FieldCursorPos
        {
            FirstChar = 1,
            LastChar = 3
        }

        private const int FieldCount = 4;
        private readonly TextBox[] m_Fields = new TextBox[FieldCount];
        private readonly Label[] m_Dots = new Label[FieldCount - 1];
        private readonly int[] m_Lower = { 0, 0, 0, 0 };
        private readonly int[] m_Upper = { 255, 255, 255, 255 };
        private bool m_Setting;

        public IPAddressControl()
        {
            BackColor = SystemColors.Window;
            for (int i = 0; i < FieldCount; i++)
            {
                int index = i;
                TextBox field = new TextBox { BorderStyle = BorderStyle.None, MaxLength = 3, TextAlign = HorizontalAlignment.Center };
                field.KeyPress += delegate(object sender, KeyPressEventArgs e) { OnFieldKeyPress(index, e); };
                field.TextChanged += delegate { OnFieldTextChanged(index); };
                m_Fields[i] = field;
                Controls.Add(field);
                if (i < FieldCount - 1)
                {
                    m_Dots[i] = new Label { Text = ".", AutoSize = false, TextAlign = ContentAlignment.MiddleCenter };
                    Controls.Add(m_Dots[i]);
                }
            }
            LayoutFields();
        }

        public bool AllowInternalTab { get; set; }

        public bool AutoHeight { get; set; }

        public bool ReadOnly
        {
            get { return m_Fields[0].ReadOnly; }
            set
            {
                foreach (TextBox box in m_Fields)
                    box.ReadOnly = value;
            }
        }

        /// <summary>True when every field is empty.</summary>
        public bool Blank
        {
            get
            {
                foreach (TextBox box in m_Fields)
                    if (box.Text.Length > 0)
                        return false;
                return true;
            }
        }

        public override string Text
        {
            get { return string.Join(".", Array.ConvertAll(m_Fields, f => f.Text)); }
            set
            {
                string[] parts = (value ?? string.Empty).Split('.');
                m_Setting = true;
                try
                {
                    for (int i = 0; i < FieldCount; i++)
                        m_Fields[i].Text = i < parts.Length ? parts[i].Trim() : string.Empty;
                }
                finally
                {
                    m_Setting = false;
                }
                OnTextChanged(EventArgs.Empty);
            }
        }

        public override Color BackColor
        {
            get { return base.BackColor; }
            set
            {
                base.BackColor = value;
                if (m_Fields[0] != null)
                    foreach (TextBox box in m_Fields)
                        box.BackColor = value;
            }
        }

        public void SetFieldRange(int field, int lower, int upper)
        {
            m_Lower[field] = lower;
            m_Upper[field] = upper;
        }

        public int GetLowerFieldRange(int field)
        {
            return m_Lower[field];
        }

        public int GetUpperFieldRange(int field)
        {
            return m_Upper[field];
        }

        /// <summary>Focuses a field with the caret before its first or after its last character.</summary>
        public void SetFieldCursor(int field, FieldCursorPos position)
        {
            SetFieldCursor(field, (int)position);
        }

        public void SetFieldCursor(int field, int position)
        {
            TextBox box = m_Fields[field];
            box.Focus();
            box.SelectionStart = position <= (int)FieldCursorPos.FirstChar ? 0 : box.Text.Length;
            box.SelectionLength = 0;
        }

        /// <summary>The four fields as bytes (an empty field counts 0).</summary>
        public byte[] GetAddressBytes()
        {
            byte[] bytes = new byte[FieldCount];
            for (int i = 0; i < FieldCount; i++)
            {
                int value;
                bytes[i] = int.TryParse(m_Fields[i].Text, out value) && value >= 0 && value <= 255 ? (byte)value : (byte)0;
            }
            return bytes;
        }

        private void OnFieldKeyPress(int index, KeyPressEventArgs e)
        {
            TextBox field = m_Fields[index];
            if (e.KeyChar == '.' || e.KeyChar == ' ')
            {
                // A separator after a field's digits moves on; one typed into a field just entered (all selected) does not.
                e.Handled = true;
                if (index + 1 < FieldCount && field.Text.Length > 0 && field.SelectionLength == 0 && field.SelectionStart > 0)
                    SelectField(index + 1);
            }
            else if (e.KeyChar == '\b' && field.SelectionStart == 0 && field.SelectionLength == 0 && index > 0)
            {
                e.Handled = true;
                SetFieldCursor(index - 1, FieldCursorPos.LastChar);
            }
            else if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        private void OnFieldTextChanged(int index)
        {
            if (m_Setting)
                return;
            OnTextChanged(EventArgs.Empty);
            TextBox field = m_Fields[index];
            if (field.Focused && field.Text.Length == field.MaxLength && field.SelectionStart == field.MaxLength && index + 1 < FieldCount)
                SelectField(index + 1);
        }

        /// <summary>Moves on to a field with its digits selected, so that what is typed next replaces them.</summary>
        private void SelectField(int index)
        {
            m_Fields[index].Focus();
            m_Fields[index].SelectAll();
        }

        // The fields are laid out on every layout pass, so that they fit again after the form scales the control's children.
        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            LayoutFields();
        }

        private void LayoutFields()
        {
            if (m_Fields[FieldCount - 1] == null)
                return;
            int dotWidth = 6;
            int fieldWidth = Math.Max(10, (ClientSize.Width - dotWidth * (FieldCount - 1)) / FieldCount);
            int top = Math.Max(0, (ClientSize.Height - m_Fields[0].PreferredHeight) / 2);
            int x = 0;
            for (int i = 0; i < FieldCount; i++)
            {
                m_Fields[i].SetBounds(x, top, fieldWidth, m_Fields[i].PreferredHeight);
                x += fieldWidth;
                if (i < FieldCount - 1)
                {
                    m_Dots[i].SetBounds(x, 0, dotWidth, ClientSize.Height);
                    x += dotWidth;
                }
            }
        }
    }
}
