/*
 * Shows a custom modal message box whose text, buttons, icon and optional "don't ask again" check
 * box are all set by Show just before ShowDialog. Show writes the text into the rich text box's
 * RTF, copies the resulting plain text into an auto-sized label, and AdjustSize grows the form by
 * however far that label grew past its minimum, then lays the rich text box over the label. Each
 * visible button stores its DialogResult in Tag, and the one shared click handler returns it.
 * DontAskChecked lets the caller read the check box after the dialog closes.
 */
#region Using

using System;
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;

#endregion

namespace Ixdalin.VALMEMEX.Domain
{
    public class MessageBoxExtended : IxdalinForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PictureBox m_PictureBox;
        private Label m_TextLabel;
        private Panel m_ActionPanel;
        private Button m_Button3;
        private Button m_Button2;
        private Button m_Button1;
        /// <summary>
        /// Displays the formatted message, while m_TextLabel, holding the same text as plain
        /// characters, is what AdjustSize measures.
        /// </summary>
        RichTextBox m_RichTextBox;
        private CheckBox m_chkRememberme;


        /// <summary>
        /// Reads the check box even when Show never made it visible; the designer never sets
        /// Checked, so it stays false in that case.
        /// </summary>
        public bool DontAskChecked
        {
            get { return m_chkRememberme.Checked; }
        }

        public MessageBoxExtended()
        {
            InitializeComponent();
            // Show derives the label font from this one, so the measured label and the displayed
            // rich text use the same system message box font.
            m_RichTextBox.Font = SystemFonts.MessageBoxFont;
        }

        /// <summary>
        /// MessageBoxExtended_Load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MessageBox_Load(object sender, EventArgs e)
        {
            // Repeats the sizing done inside Show when the form loads, using the same label size.
            AdjustSize();
        }

        /// <summary>
        /// Shows MessageBoxExtended
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="text"></param>
        /// <param name="caption"></param>
        /// <param name="buttons"></param>
        /// <param name="icon"></param>
        /// <param name="defaultButton"></param>
        /// <param name="showRememberChoiceCheckBox"></param>
        /// <returns></returns>
        public DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, bool showRememberChoiceCheckBox)
        {
            // Longer text is cut to 509 characters plus "...", so the result is exactly 512. For
            // example, 600 characters become 509 plus the ellipsis.
            const int MaxLength = 512;
            if (text.Length > MaxLength)
            {
                text = text.Substring(0, MaxLength - 3) + "...";
            }

            // Replaces the designer caption "[Title]".
            Text = caption;

            //Prepare the rich text box
            m_RichTextBox.Rtf = m_RichTextBox.Rtf.Replace("[Text]",
                ConvertUnicodeForRTF(MessageBox.EscapeBraces(text
                    .Replace(@"\", @"\\"))
                    .Replace("{\b", @"{\b")
                    .Replace("\n", "{\\par}")));
            // The RTF step before this line replaces the designer placeholder "[Text]" and turns
            // each newline into an RTF paragraph break. Backslashes are doubled first, so the RTF
            // bold control word inserted for each "{" followed by a backspace character is not
            // doubled as well. If that marker appears anywhere in the text, the whole label gets a
            // bold font, so its measured size follows the bold rendering.
            m_TextLabel.Font = text.Contains("{\b")
                ? new Font(m_RichTextBox.Font, FontStyle.Bold)
                : m_RichTextBox.Font;

            //Tabs are not shown in rich text box.
            m_TextLabel.Text = m_RichTextBox.Text.Replace("\t", new string(' ', 8));


            // Buttons are filled from the right. m_Button3 is the rightmost, so a single button
            // uses only m_Button3 and two-button sets use m_Button2 and m_Button3. The default
            // button is counted among the visible buttons from the left, so Button1 with OKCancel
            // focuses m_Button2. A default of Button3 with two buttons, or Button2 or Button3 with
            // OK, sets no ActiveControl. Each Tag receives the DialogResult that OnButtonClick
            // hands back.
            switch (buttons)
            {
                case MessageBoxButtons.AbortRetryIgnore:
                    m_Button1.Text = GlobalizedResourceManager.GetString("AbortButtonText");
                    m_Button2.Text = GlobalizedResourceManager.GetString("RetryButtonText");
                    m_Button3.Text = GlobalizedResourceManager.GetString("IgnoreButtonText");
                    m_Button1.Tag = DialogResult.Abort;
                    m_Button2.Tag = DialogResult.Retry;
                    m_Button3.Tag = DialogResult.Ignore;

                    m_Button1.Visible = true;
                    m_Button2.Visible = true;
                    m_Button3.Visible = true;
                    if (defaultButton == MessageBoxDefaultButton.Button1)
                    {
                        ActiveControl = m_Button1;
                    }
                    else if (defaultButton == MessageBoxDefaultButton.Button2)
                    {
                        ActiveControl = m_Button2;
                    }
                    else if (defaultButton == MessageBoxDefaultButton.Button3)
                    {
                        ActiveControl = m_Button3;
                    }
                    break;
                case MessageBoxButtons.OK:
                    m_Button3.Text = GlobalizedResourceManager.GetString("OkButtonText");
                    m_Button3.Tag = DialogResult.OK;
                    m_Button3.Visible = true;
                    if (defaultButton == MessageBoxDefaultButton.Button1)
                    {
                        ActiveControl = m_Button3;
                    }
                    break;
                case MessageBoxButtons.OKCancel:
                    m_Button2.Text = GlobalizedResourceManager.GetString("OkButtonText");
                    m_Button3.Text = GlobalizedResourceManager.GetString("CancelButtonText");
                    m_Button2.Tag = DialogResult.OK;
                    m_Button3.Tag = DialogResult.Cancel;
                    m_Button2.Visible = true;
                    m_Button3.Visible = true;
                    if (defaultButton == MessageBoxDefaultButton.Button1)
                    {
                        ActiveControl = m_Button2;
                    }
                    else if (defaultButton == MessageBoxDefaultButton.Button2)
                    {
                        ActiveControl = m_Button3;
                    }
                    break;
                case MessageBoxButtons.RetryCancel:
                    m_Button2.Text = GlobalizedResourceManager.GetString("RetryButtonText");
                    m_Button3.Text = GlobalizedResourceManager.GetString("CancelButtonText");
                    m_Button2.Tag = DialogResult.Retry;
                    m_Button3.Tag = DialogResult.Cancel;
                    m_Button2.Visible = true;
                    m_Button3.Visible = true;
                    if (defaultButton == MessageBoxDefaultButton.Button1)
                    {
                        ActiveControl = m_Button2;
                    }
                    else if (defaultButton == MessageBoxDefaultButton.Button2)
                    {
                        ActiveControl = m_Button3;
                    }
                    break;
                case MessageBoxButtons.YesNo:
                    m_Button2.Text = GlobalizedResourceManager.GetString("YesButtonText");
                    m_Button3.Text = GlobalizedResourceManager.GetString("NoButtonText");
                    m_Button2.Tag = DialogResult.Yes;
                    m_Button3.Tag = DialogResult.No;
                    m_Button2.Visible = true;
                    m_Button3.Visible = true;
                    if (defaultButton == MessageBoxDefaultButton.Button1)
                    {
                        ActiveControl = m_Button2;
                    }
                    else if (defaultButton == MessageBoxDefaultButton.Button2)
                    {
                        ActiveControl = m_Button3;
                    }
                    break;
                case MessageBoxButtons.YesNoCancel:
                    m_Button1.Text = GlobalizedResourceManager.GetString("YesButtonText");
                    m_Button2.Text = GlobalizedResourceManager.GetString("NoButtonText");
                    m_Button3.Text = GlobalizedResourceManager.GetString("CancelButtonText");
                    m_Button1.Tag = DialogResult.Yes;
                    m_Button2.Tag = DialogResult.No;
                    m_Button3.Tag = DialogResult.Cancel;
                    m_Button1.Visible = true;
                    m_Button2.Visible = true;
                    m_Button3.Visible = true;
                    if (defaultButton == MessageBoxDefaultButton.Button1)
                    {
                        ActiveControl = m_Button1;
                    }
                    else if (defaultButton == MessageBoxDefaultButton.Button2)
                    {
                        ActiveControl = m_Button2;
                    }
                    else if (defaultButton == MessageBoxDefaultButton.Button3)
                    {
                        ActiveControl = m_Button3;
                    }
                    break;
            }

            // MessageBoxIcon.Information, Error, Stop and Warning share values with Asterisk, Hand
            // and Exclamation, so they land in these cases too. None leaves the picture box
            // without an image.
            switch (icon)
            {
                case MessageBoxIcon.Asterisk:
                    m_PictureBox.Image = Properties.Resources.Symbol_Information;
                    break;
                case MessageBoxIcon.Hand:
                    m_PictureBox.Image = Properties.Resources.Symbol_Delete;
                    break;
                case MessageBoxIcon.Exclamation:
                    m_PictureBox.Image = Properties.Resources.Symbol_Exclamation;
                    break;
                case MessageBoxIcon.Question:
                    m_PictureBox.Image = Properties.Resources.Symbol_Help;
                    break;
            }

            // The check box stays hidden unless requested, but DontAskChecked can be read either
            // way.
            if (showRememberChoiceCheckBox)
            {
                m_chkRememberme.Text = GlobalizedResourceManager.GetString("StringDontAskAgain");
                m_chkRememberme.Visible = true;
            }
            // Sizes the form from the label, which auto-sizes to its text up to a maximum width of
            // 527.
            AdjustSize();
            // Blocks until a button sets DialogResult and closes the form, so the result is that
            // button's Tag.
            return this.ShowDialog(owner);
        }

        /// <summary>
        /// Adjusts the size of MessageBoxExtended based on text
        /// </summary>
        private void AdjustSize()
        {
            // The form grows by exactly what the label gained over its minimum. With a minimum
            // form width of 401 and a label minimum of 264, a label 400 wide gives 401 + 400 - 264
            // = 537. Height works the same way from 184 and 27.
            Width = MinimumSize.Width + m_TextLabel.Width - m_TextLabel.MinimumSize.Width;
            Height = MinimumSize.Height + m_TextLabel.Height - m_TextLabel.MinimumSize.Height;

            // Places the rich text box on the label's bounds, so the formatted text appears where
            // the plain text was measured.
            m_RichTextBox.Location = m_TextLabel.Location;
            m_RichTextBox.Size = m_TextLabel.Size;
            // The label measured each tab as eight spaces, so tabbed text instead gets the form's
            // full width less the box's left offset and 10 pixels.
            if (m_RichTextBox.Text.Contains("\t"))
            {
                m_RichTextBox.Width = Width - m_RichTextBox.Left - 10;
            }
        }

        /// <summary>
        /// Event handler for the click event of all buttons
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnButtonClick(Object sender, EventArgs e)
        {
            // All three buttons are wired here, and each must carry a DialogResult in Tag; Show
            // sets one for every button it makes visible.
            DialogResult = (DialogResult)((Button)sender).Tag;
            Close();
        }

        /// <summary>
        ///  This method converts unicode characters to RTF Format
        /// </summary>
        /// <param name="rtfUnicode"></param>
        /// <returns></returns>
        public string ConvertUnicodeForRTF(string rtfUnicode)
        {
            try
            {
                // Matches each character outside 7-bit ASCII.
                Regex r = new Regex(@"[^\x00-\x7F]");
                MatchCollection matchCollection = r.Matches(rtfUnicode);
                if (matchCollection.Count == 0)
                    return rtfUnicode;

                for (Int32 i = matchCollection.Count - 1; i > -1; i--)
                {
                    Match match = matchCollection[i];
                    Int32 ascii = Convert.ToInt32(match.Value[0]);
                    rtfUnicode = rtfUnicode.Remove(match.Index, 1);

                    String temp = @"\u" + ascii + "?";
                    rtfUnicode = rtfUnicode.Insert(match.Index, temp);
                }

                return rtfUnicode;
            }
            catch
            {
                // On any exception, the string is returned as it stood at that point.
                return rtfUnicode;
            }
        }

        #region Generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The rich text box text "[Text]" is the placeholder Show replaces in the
        /// RTF, and all three buttons start hidden.
        /// </summary>
        private void InitializeComponent()
        {
            m_PictureBox = new PictureBox();
            m_TextLabel = new Label();
            m_ActionPanel = new Panel();
            m_Button3 = new Button();
            m_Button2 = new Button();
            m_Button1 = new Button();
            m_RichTextBox = new RichTextBox();
            m_chkRememberme = new CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.m_PictureBox)).BeginInit();
            this.m_ActionPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_PictureBox
            // 
            this.m_PictureBox.Location = new Point(43, 31);
            this.m_PictureBox.Margin = new Padding(4, 4, 4, 4);
            this.m_PictureBox.Name = "m_PictureBox";
            this.m_PictureBox.Size = new Size(43, 39);
            this.m_PictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
            this.m_PictureBox.TabIndex = 1;
            this.m_PictureBox.TabStop = false;
            // 
            // m_TextLabel
            // 
            this.m_TextLabel.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.m_TextLabel.AutoSize = true;
            this.m_TextLabel.Location = new Point(93, 38);
            this.m_TextLabel.Margin = new Padding(4, 0, 4, 0);
            this.m_TextLabel.MaximumSize = new Size(527, 0);
            this.m_TextLabel.MinimumSize = new Size(264, 27);
            this.m_TextLabel.Name = "m_TextLabel";
            this.m_TextLabel.Size = new Size(264, 27);
            this.m_TextLabel.TabIndex = 4;
            this.m_TextLabel.Text = "[Text]";
            this.m_TextLabel.UseMnemonic = false;
            // 
            // m_ActionPanel
            // 
            this.m_ActionPanel.BackColor = SystemColors.Control;
            this.m_ActionPanel.Controls.Add(this.m_chkRememberme);
            this.m_ActionPanel.Controls.Add(this.m_Button3);
            this.m_ActionPanel.Controls.Add(this.m_Button2);
            this.m_ActionPanel.Controls.Add(this.m_Button1);
            this.m_ActionPanel.Dock = DockStyle.Bottom;
            this.m_ActionPanel.Location = new Point(0, 109);
            this.m_ActionPanel.Margin = new Padding(4, 4, 4, 4);
            this.m_ActionPanel.Name = "m_ActionPanel";
            this.m_ActionPanel.Size = new Size(399, 78);
            this.m_ActionPanel.TabIndex = 0;
            // 
            // m_Button3
            // 
            this.m_Button3.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.m_Button3.Location = new Point(285, 35);
            this.m_Button3.Margin = new Padding(4, 4, 4, 4);
            this.m_Button3.Name = "m_Button3";
            this.m_Button3.Size = new Size(100, 28);
            this.m_Button3.TabIndex = 3;
            this.m_Button3.Text = "[Button 3]";
            this.m_Button3.UseVisualStyleBackColor = true;
            this.m_Button3.Visible = false;
            this.m_Button3.Click += new EventHandler(this.OnButtonClick);
            // 
            // m_Button2
            // 
            this.m_Button2.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.m_Button2.Location = new Point(177, 35);
            this.m_Button2.Margin = new Padding(4, 4, 4, 4);
            this.m_Button2.Name = "m_Button2";
            this.m_Button2.Size = new Size(100, 28);
            this.m_Button2.TabIndex = 2;
            this.m_Button2.Text = "[Button 2]";
            this.m_Button2.UseVisualStyleBackColor = true;
            this.m_Button2.Visible = false;
            this.m_Button2.Click += new EventHandler(this.OnButtonClick);
            // 
            // m_Button1
            // 
            this.m_Button1.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.m_Button1.Location = new Point(69, 35);
            this.m_Button1.Margin = new Padding(4, 4, 4, 4);
            this.m_Button1.Name = "m_Button1";
            this.m_Button1.Size = new Size(100, 28);
            this.m_Button1.TabIndex = 1;
            this.m_Button1.Text = "[Button 1]";
            this.m_Button1.UseVisualStyleBackColor = true;
            this.m_Button1.Visible = false;
            this.m_Button1.Click += new EventHandler(this.OnButtonClick);
            // 
            // m_RichTextBox
            // 
            this.m_RichTextBox.BackColor = SystemColors.Window;
            this.m_RichTextBox.BorderStyle = BorderStyle.None;
            this.m_RichTextBox.Cursor = System.Windows.Forms.Cursors.Default;
            this.m_RichTextBox.ForeColor = SystemColors.ControlText;
            this.m_RichTextBox.Location = new Point(93, 74);
            this.m_RichTextBox.Margin = new Padding(4, 4, 4, 4);
            this.m_RichTextBox.Name = "m_RichTextBox";
            this.m_RichTextBox.ReadOnly = true;
            this.m_RichTextBox.ScrollBars = RichTextBoxScrollBars.None;
            this.m_RichTextBox.Size = new Size(264, 27);
            this.m_RichTextBox.TabIndex = 5;
            this.m_RichTextBox.TabStop = false;
            this.m_RichTextBox.Text = "[Text]";
            // 
            // m_chkRememberme
            // 
            this.m_chkRememberme.AutoSize = true;
            this.m_chkRememberme.Location = new Point(82, 7);
            this.m_chkRememberme.Name = "m_chkRememberme";
            this.m_chkRememberme.Size = new Size(149, 21);
            this.m_chkRememberme.TabIndex = 4;
            this.m_chkRememberme.Text = "don\'t ask me again";
            this.m_chkRememberme.UseVisualStyleBackColor = true;
            // 
            // MessageBoxExtended
            // 
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Window;
            this.ClientSize = new Size(399, 187);
            this.ControlBox = false;
            this.Controls.Add(this.m_RichTextBox);
            this.Controls.Add(this.m_ActionPanel);
            this.Controls.Add(this.m_PictureBox);
            this.Controls.Add(this.m_TextLabel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Margin = new Padding(4, 4, 4, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new Size(401, 184);
            this.Name = "MessageBoxExtended";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "[Title]";
            this.Load += new EventHandler(this.MessageBox_Load);
            ((System.ComponentModel.ISupportInitialize)(this.m_PictureBox)).EndInit();
            this.m_ActionPanel.ResumeLayout(false);
            this.m_ActionPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }


}
