/*
 * Shows a modal dialog with localized button captions and RTF-formatted text. Show truncates the
 * text, escapes it into RTF and puts it in place of the rich text box's "[Text]" placeholder. It
 * copies the parsed plain text into an auto-sizing label, maps the requested buttons and icon onto
 * three fixed buttons and a picture box, then calls AdjustSize and ShowDialog. The label acts as
 * the measure: AdjustSize grows the form by however much the label outgrew its minimum size, then
 * lays the rich text box over the label's bounds. Each visible button's Tag holds the DialogResult
 * that OnButtonClick hands back through ShowDialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Ixdalin.VALMEMEX.Domain
{
    public class MessageBox : IxdalinForm
    {
        public MessageBox()
        {
            InitializeComponent();
            // The font is set after InitializeComponent, so the rich text box, and through it the
            // label, use the system message-box font instead of the designer default.
            m_RichTextBox.Font = SystemFonts.MessageBoxFont;
        }

        private void MessageBox_Load(object sender, EventArgs e)
        {
            // Load fires inside ShowDialog, so the size is computed a second time as the form
            // appears, after Show has already computed it once.
            AdjustSize();
        }

        #region Event Handlers

        /// <summary>
        /// Show replaces the "[Text]" placeholder that InitializeComponent put into the RTF, so it
        /// expects a fresh instance whose RTF still holds that placeholder. The text must not be
        /// null, since its Length is read first.
        /// </summary>
        public DialogResult Show(IWin32Window owner, string text,
            string caption, MessageBoxButtons buttons,
            MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            //1222307: Truncate long messages
            int MessageLengthLimit = 512;
            string ellipsis = "...";
            // Over-long text is cut so that the result is exactly the limit. A 600-character
            // message keeps its first 509 characters plus "...", 512 characters in all.
            if (text.Length > MessageLengthLimit)
            {
                text = text.Substring(0, MessageLengthLimit - ellipsis.Length) + ellipsis;
            }
            //End 1222307

            Text = caption;


            //1049429 Sanitize input to prevent input of arbitrary RTF control codes
            //1049521 Also apply RTF Unicode conversion here to handle non-western lanaguages
            m_RichTextBox.Rtf = m_RichTextBox.Rtf.Replace("[Text]", ConvertUnicodeForRTF(EscapeBraces(text.Replace("\\", "\\\\")).Replace("{\b", "{\\b").Replace("\n", "{\\par}")));

            // In these strings "\b" is the C# backspace character, so a caller marks bold with '{'
            // followed by a backspace. The RTF step above first doubles backslashes, then
            // EscapeBraces escapes the other braces, then the marker becomes the RTF \b control
            // word and each newline becomes a {\par} group. Last, ConvertUnicodeForRTF encodes
            // non-ASCII characters. Doubling must run first or the inserted control words would be
            // doubled too, and EscapeBraces must see the backspace before it is replaced. The
            // label cannot show partial bold, so it goes wholly bold when the marker is present.
            m_TextLabel.Font = (text.Contains("{\b")) ? new Font(m_RichTextBox.Font, FontStyle.Bold) : m_RichTextBox.Font;
            // The label takes the plain text that the rich text box parsed back out of the RTF,
            // with each tab widened to eight spaces. The label's AutoSize measurement of this text
            // is what AdjustSize uses to size the dialog.
            m_TextLabel.Text = m_RichTextBox.Text.Replace("\t", new string(' ', 8));

            // The buttons sit right-aligned at x 52, 133 and 214, so one- and two-button layouts
            // use the rightmost ones, and the MessageBoxDefaultButton values shift with them. For
            // OKCancel, Button1 focuses m_Button2 (OK) and Button2 focuses m_Button3 (Cancel). A
            // default-button value with no matching branch leaves ActiveControl unchanged.
            switch (buttons)
            {
                case MessageBoxButtons.AbortRetryIgnore:
                    m_Button1.Text = GlobalizedResourceManager.GetString("AbortButtonText");
                    m_Button2.Text = GlobalizedResourceManager.GetString("RetryButtonText");
                    m_Button3.Text = GlobalizedResourceManager.GetString("IgnoreButtonText");
                    // OnButtonClick reads these Tags back as the dialog's result.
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
                    // With a single button, only the Button1 value makes it the active control.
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

            // Asterisk, Hand and Exclamation share their values with Information, Error/Stop and
            // Warning, so requests for those icons land in these cases too. None, or any value not
            // listed, leaves the picture box empty.
            switch (icon)
            {
                case MessageBoxIcon.Asterisk:
                    m_PictureBox.Image = Ixdalin.VALMEMEX.Domain.Properties.Resources.Symbol_Information;
                    break;

                case MessageBoxIcon.Hand:
                    m_PictureBox.Image = Ixdalin.VALMEMEX.Domain.Properties.Resources.Symbol_Delete;
                    break;

                case MessageBoxIcon.Exclamation:
                    m_PictureBox.Image = Ixdalin.VALMEMEX.Domain.Properties.Resources.Symbol_Exclamation;
                    break;

                case MessageBoxIcon.Question:
                    m_PictureBox.Image = Ixdalin.VALMEMEX.Domain.Properties.Resources.Symbol_Help;
                    break;
            }

            // Sizing runs after the text is set, so the label has already auto-sized to the new
            // message.
            AdjustSize();

            // ShowDialog returns the DialogResult that OnButtonClick copied from the clicked
            // button's Tag.
            return ShowDialog(owner);
        }

        /// <summary>
        /// Example: the label's maximum width is 395, so longer text wraps and grows taller. If it
        /// auto-sizes to 395 by 60, the form becomes 305 + 395 - 198 = 502 wide and 158 + 60 - 22 =
        /// 196 high. The rich text box is then given exactly the label's location and size.
        /// </summary>
        private void AdjustSize()
        {
            Width = (MinimumSize.Width + m_TextLabel.Width - m_TextLabel.MinimumSize.Width);
            Height = (MinimumSize.Height + m_TextLabel.Height - m_TextLabel.MinimumSize.Height);

            m_RichTextBox.Location = m_TextLabel.Location;
            m_RichTextBox.Size = m_TextLabel.Size;

            // The label measured each tab as eight spaces, which need not match how the rich text
            // box renders tabs. Tabbed text therefore gets the form's width less the box's left
            // offset and a 10-pixel margin, for example 502 - 70 - 10 = 422.
            if (m_RichTextBox.Text.Contains("\t"))
            {
                m_RichTextBox.Width = Width - m_RichTextBox.Left - 10;
            }
        }

        private void OnButtonClick(object sender, EventArgs e)
        {
            // Show sets a Tag on every button it makes visible, and this cast unboxes the stored
            // DialogResult.
            DialogResult = (DialogResult)(sender as Button).Tag;
            Close();
        }

        #endregion Event Handlers

        //1049521 Support Unicode Chinese characters in message popups
        //This prevents "?" from being used to replace Chinese characters
        public string ConvertUnicodeForRTF(string rtfUnicode)
        {
            try
            {
                // The pattern matches each UTF-16 code unit above 0x7F, so a character outside the
                // Basic Multilingual Plane is matched as two surrogates and written as two
                // escapes.
                System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex(@"[^\x00-\x7F]");
                System.Text.RegularExpressions.MatchCollection mc = reg.Matches(rtfUnicode);
                string num;

                //no need to convert if there are no Unicode values
                if (0 == mc.Count)
                    return rtfUnicode;

                //cycle through the characters backwards (so as not to mess the indexes)
                for (int i = (mc.Count - 1); i > -1; i--)
                {
                    //this is the current character match in the set
                    System.Text.RegularExpressions.Match m = mc[i];
                    //the following converts the character into the appropriate encoded number for UTF16
                    int num2 = Convert.ToInt32(m.Value[0]);
                    //the following removes the original character from the string
                    rtfUnicode = rtfUnicode.Remove(m.Index, 1);
                    //the following properly encodes the character into rtf unicode format
                    num = "\\u" + num2.ToString() + "?";
                    //the following inserts the encoded character back into the string where the original char was removed
                    rtfUnicode = rtfUnicode.Insert(m.Index, num);
                }
                return rtfUnicode;
            }
            catch
            {
                //if there is any failure in making the overrides above
                //just return the original string
                return rtfUnicode;
            }
        }//end 1049521

        /// <summary>
        /// Escapes curly braces for RTF, keeping the bold marker and the brace that closes it.
        /// </summary>
        internal static string EscapeBraces(string text)
        {
            // The counter holds how many bold groups still await their closing brace, so only that
            // many '}' pass unescaped.
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            int open = 0;
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                // Example, with \b the backspace character: "{\bNote} {x}" keeps the first brace
                // pair unchanged and turns the rest into "\{x\}". A '}' with no bold group open is
                // escaped as well.
                if (c == '{' && i + 1 < text.Length && text[i + 1] == '\b')
                    open++;
                else if (c == '}' && open > 0)
                    open--;
                else if (c == '{' || c == '}')
                    sb.Append('\\');
                sb.Append(c);
            }
            return sb.ToString();
        }

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            m_PictureBox = new System.Windows.Forms.PictureBox();
            m_TextLabel = new System.Windows.Forms.Label();
            m_ActionPanel = new System.Windows.Forms.Panel();
            m_Button3 = new System.Windows.Forms.Button();
            m_Button2 = new System.Windows.Forms.Button();
            m_Button1 = new System.Windows.Forms.Button();
            m_RichTextBox = new System.Windows.Forms.RichTextBox();
            ((System.ComponentModel.ISupportInitialize)(m_PictureBox)).BeginInit();
            m_ActionPanel.SuspendLayout();
            SuspendLayout();
            //
            // m_PictureBox
            //
            m_PictureBox.Location = new System.Drawing.Point(32, 25);
            m_PictureBox.Name = "m_PictureBox";
            m_PictureBox.Size = new System.Drawing.Size(32, 32);
            m_PictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            m_PictureBox.TabIndex = 1;
            m_PictureBox.TabStop = false;
            //
            // m_TextLabel
            //
            m_TextLabel.Anchor = (((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right);
            m_TextLabel.AutoSize = true;
            m_TextLabel.Location = new System.Drawing.Point(70, 31);
            m_TextLabel.MaximumSize = new System.Drawing.Size(395, 0);
            m_TextLabel.MinimumSize = new System.Drawing.Size(198, 22);
            m_TextLabel.Name = "m_TextLabel";
            m_TextLabel.Size = new System.Drawing.Size(198, 22);
            m_TextLabel.TabIndex = 4;
            m_TextLabel.Text = "[Text]";
            m_TextLabel.UseMnemonic = false;
            //
            // m_ActionPanel
            //
            m_ActionPanel.BackColor = System.Drawing.SystemColors.Control;
            m_ActionPanel.Controls.Add(m_Button3);
            m_ActionPanel.Controls.Add(m_Button2);
            m_ActionPanel.Controls.Add(m_Button1);
            m_ActionPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            m_ActionPanel.Location = new System.Drawing.Point(0, 104);
            m_ActionPanel.Name = "m_ActionPanel";
            m_ActionPanel.Size = new System.Drawing.Size(299, 48);
            m_ActionPanel.TabIndex = 0;
            //
            // m_Button3
            //
            m_Button3.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            m_Button3.Location = new System.Drawing.Point(214, 13);
            m_Button3.Name = "m_Button3";
            m_Button3.Size = new System.Drawing.Size(75, 23);
            m_Button3.TabIndex = 3;
            m_Button3.Text = "[Button 3]";
            m_Button3.UseVisualStyleBackColor = true;
            m_Button3.Visible = false;
            m_Button3.Click += new System.EventHandler(OnButtonClick);
            //
            // m_Button2
            //
            m_Button2.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            m_Button2.Location = new System.Drawing.Point(133, 13);
            m_Button2.Name = "m_Button2";
            m_Button2.Size = new System.Drawing.Size(75, 23);
            m_Button2.TabIndex = 2;
            m_Button2.Text = "[Button 2]";
            m_Button2.UseVisualStyleBackColor = true;
            m_Button2.Visible = false;
            m_Button2.Click += new System.EventHandler(OnButtonClick);
            //
            // m_Button1
            //
            m_Button1.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            m_Button1.Location = new System.Drawing.Point(52, 13);
            m_Button1.Name = "m_Button1";
            m_Button1.Size = new System.Drawing.Size(75, 23);
            m_Button1.TabIndex = 1;
            m_Button1.Text = "[Button 1]";
            m_Button1.UseVisualStyleBackColor = true;
            m_Button1.Visible = false;
            m_Button1.Click += new System.EventHandler(OnButtonClick);
            //
            // m_RichTextBox
            //
            m_RichTextBox.BackColor = System.Drawing.SystemColors.Window;
            m_RichTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            m_RichTextBox.Cursor = System.Windows.Forms.Cursors.Default;
            m_RichTextBox.ForeColor = System.Drawing.SystemColors.ControlText;
            m_RichTextBox.Location = new System.Drawing.Point(70, 60);
            m_RichTextBox.Name = "m_RichTextBox";
            m_RichTextBox.ReadOnly = true;
            m_RichTextBox.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            m_RichTextBox.Size = new System.Drawing.Size(198, 22);
            m_RichTextBox.TabIndex = 5;
            m_RichTextBox.TabStop = false;
            m_RichTextBox.Text = "[Text]";
            //
            // MessageBox
            //
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.SystemColors.Window;
            ClientSize = new System.Drawing.Size(299, 152);
            ControlBox = false;
            Controls.Add(m_RichTextBox);
            Controls.Add(m_ActionPanel);
            Controls.Add(m_PictureBox);
            Controls.Add(m_TextLabel);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            MinimumSize = new System.Drawing.Size(305, 158);
            Name = "MessageBox";
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "[Title]";
            Load += new System.EventHandler(this.MessageBox_Load);
            ((System.ComponentModel.ISupportInitialize)(m_PictureBox)).EndInit();
            m_ActionPanel.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();

        }

        private System.Windows.Forms.PictureBox m_PictureBox;
        private System.Windows.Forms.Label m_TextLabel;
        private System.Windows.Forms.Panel m_ActionPanel;
        private System.Windows.Forms.Button m_Button3;
        private System.Windows.Forms.Button m_Button2;
        private System.Windows.Forms.RichTextBox m_RichTextBox;
        private System.Windows.Forms.Button m_Button1;
        #endregion Windows Form Designer generated code
    }
}
