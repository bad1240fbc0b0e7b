// Stand-in for VisualHint SmartPropertyGrid (third-party): the in-place editors the grid shows over a row's
// value (chosen by the row's feel). Each writes through PropertyGrid.Commit, which validates first.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace VisualHint.SmartPropertyGrid
{
    /// <summary>An in-place editor; TextBox is its text field, if it has one.</summary>
    public interface IInPlaceControl
    {
        TextBox TextBox { get; }
    }

    /// <summary>Base of the editors: a panel over the value column that knows its grid and row.</summary>
    public abstract class PropInPlaceControl : UserControl, IInPlaceControl
    {
        protected PropInPlaceControl(PropertyGrid grid, Property property)
        {
            Grid = grid;
            Property = property;
        }

        protected PropertyGrid Grid { get; }

        protected Property Property { get; }

        public virtual TextBox TextBox { get { return null; } }

        /// <summary>The text being edited (what the grid's ActiveControl shows while a value changes).</summary>
        public override string Text
        {
            get { return TextBox != null ? TextBox.Text : Controls.Count > 0 ? Controls[0].Text : base.Text; }
            set { base.Text = value; }
        }

        /// <summary>Writes the text typed in the text field; closes the editor when it was accepted.</summary>
        protected void CommitText(string text)
        {
            if (Parent == null)
                return;
            if (Grid.Commit(Property, text, true))
                Grid.HideInPlaceControl();
        }

        protected TextBox CreateTextBox(bool multiline)
        {
            TextBox textBox = new TextBox { BorderStyle = BorderStyle.None, Multiline = multiline, Dock = DockStyle.Fill };
            textBox.Text = Property.Value.DisplayStringWithoutLook;
            textBox.KeyDown += delegate(object sender, KeyEventArgs e)
            {
                if (e.KeyCode == Keys.Enter && (!multiline || e.Control))
                {
                    e.SuppressKeyPress = true;
                    CommitText(textBox.Text);
                }
            };
            textBox.Leave += delegate
            {
                if (!IsDisposed && textBox.Modified)
                    CommitText(textBox.Text);
            };
            return textBox;
        }
    }

    /// <summary>A text field.</summary>
    public class PropInPlaceTextbox : PropInPlaceControl
    {
        private readonly TextBox m_TextBox;

        public PropInPlaceTextbox(PropertyGrid grid, Property property, bool multiline) : base(grid, property)
        {
            m_TextBox = CreateTextBox(multiline);
            Controls.Add(m_TextBox);
            Height = multiline ? m_TextBox.Font.Height * 4 : m_TextBox.PreferredHeight;
        }

        public override TextBox TextBox { get { return m_TextBox; } }
    }

    /// <summary>A text field with a mask (from PropertyMaskedEditLook).</summary>
    public class PropInPlaceMaskedTextbox : PropInPlaceControl
    {
        public PropInPlaceMaskedTextbox(PropertyGrid grid, Property property) : base(grid, property)
        {
            PropertyMaskedEditLook look = property.Look as PropertyMaskedEditLook;
            MaskedTextBox box = new MaskedTextBox { BorderStyle = BorderStyle.None, Dock = DockStyle.Fill };
            if (look != null)
                box.Mask = look.Mask;
            // The value is kept without the mask's literals (a serial number "00000.00000000000" is 16
            // digits); set after the mask, which resets it under Mono.
            box.TextMaskFormat = MaskFormat.ExcludePromptAndLiterals;
            box.Text = property.Value.DisplayStringWithoutLook;
            box.KeyDown += delegate(object sender, KeyEventArgs e)
            {
                if (e.KeyCode == Keys.Enter)
                {
                    e.SuppressKeyPress = true;
                    CommitText(box.Text);
                }
            };
            box.Leave += delegate
            {
                if (!IsDisposed && box.Modified)
                    CommitText(box.Text);
            };
            Controls.Add(box);
            Height = box.PreferredHeight;
        }
    }

    /// <summary>A drop-down list of the values the row offers (editable when the feel is "editlist").</summary>
    public class PropInPlaceList : PropInPlaceControl
    {
        private readonly ComboBox m_Combo;
        private readonly object[] m_Values;

        public PropInPlaceList(PropertyGrid grid, Property property, bool editable) : base(grid, property)
        {
            PropertyValue value = property.Value;
            m_Values = value.StandardValues;
            m_Combo = new ComboBox { Dock = DockStyle.Fill, DropDownStyle = editable ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList };
            foreach (object item in m_Values)
                m_Combo.Items.Add(value.ToDisplayString(item));
            int index = Array.IndexOf(m_Values, value.GetValue());
            if (index >= 0)
                m_Combo.SelectedIndex = index;
            else if (editable)
                m_Combo.Text = value.DisplayStringWithoutLook;
            m_Combo.SelectionChangeCommitted += delegate
            {
                if (m_Combo.SelectedIndex >= 0 && Grid.Commit(Property, m_Values[m_Combo.SelectedIndex], false))
                    Grid.HideInPlaceControl();
            };
            if (editable)
                m_Combo.KeyDown += delegate(object sender, KeyEventArgs e)
                {
                    if (e.KeyCode == Keys.Enter)
                    {
                        e.SuppressKeyPress = true;
                        CommitText(m_Combo.Text);
                    }
                };
            Controls.Add(m_Combo);
            Height = m_Combo.PreferredHeight;
        }
    }

    /// <summary>A text field with a button; the button opens the row's editor (if any) and raises PropertyButtonClicked.</summary>
    public class PropInPlaceButton : PropInPlaceControl
    {
        private readonly TextBox m_TextBox;
        private readonly Button m_Button;

        public PropInPlaceButton(PropertyGrid grid, Property property) : base(grid, property)
        {
            m_TextBox = CreateTextBox(false);
            m_TextBox.ReadOnly = !property.Value.Converter.CanConvertFrom(property.Value.Context, typeof(string)) && property.Value.UnderlyingType != typeof(string);
            m_Button = new Button { Text = "...", Dock = DockStyle.Right, Width = 24, FlatStyle = FlatStyle.System };
            m_Button.Click += delegate
            {
                Grid.RunTypeEditor(Property);
                Grid.RaiseButtonClicked(Property);
            };
            Controls.Add(m_TextBox);
            Controls.Add(m_Button);
            Height = Math.Max(m_TextBox.PreferredHeight, 20);
        }

        public override TextBox TextBox { get { return m_TextBox; } }

        /// <summary>The caption of the button; a longer caption widens it.</summary>
        public string ButtonText
        {
            get { return m_Button.Text; }
            set
            {
                m_Button.Text = value;
                m_Button.Width = TextRenderer.MeasureText(value ?? string.Empty, m_Button.Font).Width + 12;
            }
        }
    }

    /// <summary>A text field with a track bar over the range of the row's min/max validator.</summary>
    public class PropInPlaceTrackbar : PropInPlaceControl
    {
        private readonly TextBox m_TextBox;
        private readonly TrackBar m_TrackBar;

        public PropInPlaceTrackbar(PropertyGrid grid, Property property) : base(grid, property)
        {
            m_TextBox = CreateTextBox(false);
            m_TextBox.Dock = DockStyle.Left;
            m_TextBox.Width = 40;
            m_TrackBar = new TrackBar { Dock = DockStyle.Fill, TickStyle = TickStyle.None, AutoSize = false, Height = 20 };
            PropertyValidatorAttribute validator = property.Value.GetAttribute(typeof(PropertyValidatorAttribute)) as PropertyValidatorAttribute;
            PropertyValidatorMinMax minMax = validator != null ? validator.Validator as PropertyValidatorMinMax : null;
            if (minMax != null)
            {
                m_TrackBar.Minimum = Convert.ToInt32(minMax.Min);
                m_TrackBar.Maximum = Convert.ToInt32(minMax.Max);
            }
            int current;
            if (int.TryParse(m_TextBox.Text, out current) && current >= m_TrackBar.Minimum && current <= m_TrackBar.Maximum)
                m_TrackBar.Value = current;
            m_TrackBar.Scroll += delegate
            {
                m_TextBox.Text = m_TrackBar.Value.ToString();
                if (RealtimeChange)
                    Grid.Commit(Property, m_TextBox.Text, true);
                else
                    m_TextBox.Modified = true;
            };
            m_TrackBar.MouseUp += delegate { if (m_TextBox.Modified) CommitText(m_TextBox.Text); };
            Controls.Add(m_TrackBar);
            Controls.Add(m_TextBox);
            Height = 22;
        }

        public override TextBox TextBox { get { return m_TextBox; } }

        /// <summary>When true each move of the track bar writes the value at once.</summary>
        public bool RealtimeChange { get; set; }
    }

    /// <summary>A number field with up/down buttons, bounded by the row's min/max validator.</summary>
    public class PropInPlaceUpDown : PropInPlaceControl
    {
        public PropInPlaceUpDown(PropertyGrid grid, Property property) : base(grid, property)
        {
            NumericUpDown upDown = new NumericUpDown { Dock = DockStyle.Fill, BorderStyle = BorderStyle.None, Minimum = int.MinValue, Maximum = int.MaxValue };
            PropertyValidatorAttribute validator = property.Value.GetAttribute(typeof(PropertyValidatorAttribute)) as PropertyValidatorAttribute;
            PropertyValidatorMinMax minMax = validator != null ? validator.Validator as PropertyValidatorMinMax : null;
            if (minMax != null)
            {
                upDown.Minimum = Convert.ToDecimal(minMax.Min);
                upDown.Maximum = Convert.ToDecimal(minMax.Max);
            }
            decimal current;
            if (decimal.TryParse(property.Value.DisplayStringWithoutLook, out current) && current >= upDown.Minimum && current <= upDown.Maximum)
                upDown.Value = current;
            upDown.KeyDown += delegate(object sender, KeyEventArgs e)
            {
                if (e.KeyCode == Keys.Enter)
                {
                    e.SuppressKeyPress = true;
                    CommitText(upDown.Text);
                }
            };
            upDown.Leave += delegate { if (!IsDisposed) CommitText(upDown.Text); };
            Controls.Add(upDown);
            Height = upDown.PreferredHeight;
        }
    }

    /// <summary>A date/time picker in the format of the row's PropertyDateTimeLook.</summary>
    public class PropInPlaceDateTime : PropInPlaceControl
    {
        public PropInPlaceDateTime(PropertyGrid grid, Property property) : base(grid, property)
        {
            DateTimePicker picker = new DateTimePicker { Dock = DockStyle.Fill, Format = DateTimePickerFormat.Custom };
            PropertyDateTimeLook look = property.Look as PropertyDateTimeLook;
            picker.CustomFormat = look != null ? look.Format : "g";
            picker.ShowUpDown = look != null && !look.Format.Contains("d") && !look.Format.Contains("M") && !look.Format.Contains("y");
            object current = property.Value.GetValue();
            if (current is DateTime && (DateTime)current >= picker.MinDate && (DateTime)current <= picker.MaxDate)
                picker.Value = (DateTime)current;
            picker.KeyDown += delegate(object sender, KeyEventArgs e)
            {
                if (e.KeyCode == Keys.Enter && Grid.Commit(Property, picker.Value, false))
                    Grid.HideInPlaceControl();
            };
            picker.Leave += delegate
            {
                if (Parent != null && !Equals(picker.Value, Property.Value.GetValue()))
                    Grid.Commit(Property, picker.Value, false);
            };
            Controls.Add(picker);
            Height = picker.PreferredHeight;
        }
    }
}
