/*
 * Dialog that asks for the current passcode and for a new one typed twice. The caller sets
 * CurrentPasscode before showing it. OK becomes enabled once the current and new fields both hold
 * text. Its click checks the current entry, then the format of the new one, then the confirmation,
 * and stops with a message box at the first failure. Only when all three checks pass is
 * NewPasscode set and the dialog closed with OK. The Cancel button closes with Cancel and leaves
 * NewPasscode unchanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Ixdalin.VALMEMEX.Domain;

namespace Ixdalin.VALMEMEX.Win.UI
{
  /// <summary>
  /// Form to get user input to change the VALMEMEX passcode.
  /// </summary>
  public class ChangePasscodeForm : IxdalinForm
  {
    #region Properties

    /// <summary>
    /// Gets or sets the current passcode
    /// </summary>
    public String CurrentPasscode
    {
      get { return m_CurrentPasscode; }
      set { m_CurrentPasscode = value; }
    }

    /// <summary>
    /// Gets or sets the new passcode to change to
    /// </summary>
    public String NewPasscode
    {
      get { return m_NewPasscode; }
      set { m_NewPasscode = value; }
    }

    #endregion

    #region Private data

    /// <summary>
    /// Compared with the first text box when OK is clicked, so the caller sets it before showing
    /// the form.
    /// </summary>
    private String m_CurrentPasscode = String.Empty;
    /// <summary>
    /// Holds the validated new passcode once OK succeeds; until then it keeps its initial empty
    /// value or whatever the caller set.
    /// </summary>
    private String m_NewPasscode = String.Empty;

    #endregion

    #region Constructor

    public ChangePasscodeForm()
    {
      InitializeComponent();
      // Localize replaces the designer texts, so it must run after InitializeComponent has created
      // the controls.
      Localize();
    }

    #endregion

    #region Private methods

    private void Localize()
    {
      Text = Program.ResourceManager.GetString("ChangePasscodeFormTitle");
      m_CurrentPasscodeLabel.Text = Program.ResourceManager.GetString("CurrentPasscodeLabelText");
      m_NewPasscodeLabel.Text = Program.ResourceManager.GetString("NewPasscodeLabelText");
      m_ConfirmNewPasscodeLabel.Text = Program.ResourceManager.GetString("ConfirmNewPasscodeLabelText");
      m_OkButton.Text = Program.ResourceManager.GetString("OK");
      m_CancelButton.Text = Program.ResourceManager.GetString("Cancel");
    }

    #endregion

    /// <summary>
    /// Enable the Ok button when there is some text in both the current
    /// and the new passcode fields.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnCurrentPasscodeTextChanged(object sender, EventArgs e)
    {
      // The confirm box is not part of this test and has no change handler, so a mismatch there is
      // caught only when OK is clicked.
      m_OkButton.Enabled = (m_CurrentPasscodeTextBox.Text.Length > 0) && (m_NewPasscodeTextBox.Text.Length > 0);
    }

    private void OnNewPasscodeTextChanged(object sender, EventArgs e)
    {
      m_OkButton.Enabled = (m_CurrentPasscodeTextBox.Text.Length > 0) && (m_NewPasscodeTextBox.Text.Length > 0);
    }

    /// <summary>
    /// Verify the input and accept the change
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnOkButtonClick(object sender, EventArgs e)
    {
      Regex validStorePasscodeEntry = new Regex("^[0-9]{7}$");

      // Both sides are left-padded with zeros to seven characters, so a stored "123" matches a
      // typed "0000123" as well as "123".
      if (m_CurrentPasscodeTextBox.Text.PadLeft(7, '0') != CurrentPasscode.PadLeft(7, '0'))
      {
        ShowMessageBox(
            Program.ResourceManager.GetString("InvalidPasscodeErrorText"),
            Program.ResourceManager.GetString("InvalidPasscodeErrorCaption"),
            MessageBoxButtons.OK,
            MessageBoxIcon.Error);
        return;
      }

      // The new passcode gets no padding: it must be exactly seven digits 0-9, so "1234567" passes
      // while "123456" and "12345a7" fail.
      if (!validStorePasscodeEntry.IsMatch(m_NewPasscodeTextBox.Text))
      {
        ShowMessageBox(
          Program.ResourceManager.GetString("ValmemexPasscodeErrorText"),
          Program.ResourceManager.GetString("ValmemexPasscodeErrorCaption"),
          MessageBoxButtons.OK,
          MessageBoxIcon.Error);
        return;
      }

      // An exact string comparison, made only after the new passcode has passed the format test.
      if (m_NewPasscodeTextBox.Text != m_ConfirmNewPasscodeTextBox.Text)
      {
        ShowMessageBox(
          Program.ResourceManager.GetString("UnmatchedPasscodeErrorText"),
          Program.ResourceManager.GetString("UnmatchedPasscodeErrorCaption"),
          MessageBoxButtons.OK,
          MessageBoxIcon.Error);
        return;
      }

      m_NewPasscode = m_NewPasscodeTextBox.Text;
      // Setting DialogResult makes ShowDialog return OK, which the Cancel path never does.
      DialogResult = DialogResult.OK;
      Close();
    }

    #region Designer generated code

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.m_CurrentPasscodeLabel = new System.Windows.Forms.Label();
      this.m_CurrentPasscodeTextBox = new System.Windows.Forms.TextBox();
      this.m_NewPasscodeTextBox = new System.Windows.Forms.TextBox();
      this.m_NewPasscodeLabel = new System.Windows.Forms.Label();
      this.m_ConfirmNewPasscodeTextBox = new System.Windows.Forms.TextBox();
      this.m_ConfirmNewPasscodeLabel = new System.Windows.Forms.Label();
      this.m_OkButton = new System.Windows.Forms.Button();
      this.m_CancelButton = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // m_CurrentPasscodeLabel
      // 
      this.m_CurrentPasscodeLabel.AutoSize = true;
      this.m_CurrentPasscodeLabel.Location = new System.Drawing.Point(32, 22);
      this.m_CurrentPasscodeLabel.Name = "m_CurrentPasscodeLabel";
      this.m_CurrentPasscodeLabel.Size = new System.Drawing.Size(91, 13);
      this.m_CurrentPasscodeLabel.TabIndex = 0;
      this.m_CurrentPasscodeLabel.Text = "Current Passcode";
      // 
      // m_CurrentPasscodeTextBox
      // 
      this.m_CurrentPasscodeTextBox.Location = new System.Drawing.Point(155, 19);
      this.m_CurrentPasscodeTextBox.MaxLength = 7;
      this.m_CurrentPasscodeTextBox.Name = "m_CurrentPasscodeTextBox";
      this.m_CurrentPasscodeTextBox.Size = new System.Drawing.Size(109, 20);
      this.m_CurrentPasscodeTextBox.TabIndex = 1;
      this.m_CurrentPasscodeTextBox.UseSystemPasswordChar = true;
      this.m_CurrentPasscodeTextBox.TextChanged += new System.EventHandler(this.OnCurrentPasscodeTextChanged);
      // 
      // m_NewPasscodeTextBox
      // 
      this.m_NewPasscodeTextBox.Location = new System.Drawing.Point(155, 45);
      this.m_NewPasscodeTextBox.MaxLength = 7;
      this.m_NewPasscodeTextBox.Name = "m_NewPasscodeTextBox";
      this.m_NewPasscodeTextBox.Size = new System.Drawing.Size(109, 20);
      this.m_NewPasscodeTextBox.TabIndex = 3;
      this.m_NewPasscodeTextBox.UseSystemPasswordChar = true;
      this.m_NewPasscodeTextBox.TextChanged += new System.EventHandler(this.OnNewPasscodeTextChanged);
      // 
      // m_NewPasscodeLabel
      // 
      this.m_NewPasscodeLabel.AutoSize = true;
      this.m_NewPasscodeLabel.Location = new System.Drawing.Point(32, 48);
      this.m_NewPasscodeLabel.Name = "m_NewPasscodeLabel";
      this.m_NewPasscodeLabel.Size = new System.Drawing.Size(79, 13);
      this.m_NewPasscodeLabel.TabIndex = 2;
      this.m_NewPasscodeLabel.Text = "New Passcode";
      // 
      // m_ConfirmNewPasscodeTextBox
      // 
      this.m_ConfirmNewPasscodeTextBox.Location = new System.Drawing.Point(155, 71);
      this.m_ConfirmNewPasscodeTextBox.MaxLength = 7;
      this.m_ConfirmNewPasscodeTextBox.Name = "m_ConfirmNewPasscodeTextBox";
      this.m_ConfirmNewPasscodeTextBox.Size = new System.Drawing.Size(109, 20);
      this.m_ConfirmNewPasscodeTextBox.TabIndex = 5;
      this.m_ConfirmNewPasscodeTextBox.UseSystemPasswordChar = true;
      // 
      // m_ConfirmNewPasscodeLabel
      // 
      this.m_ConfirmNewPasscodeLabel.AutoSize = true;
      this.m_ConfirmNewPasscodeLabel.Location = new System.Drawing.Point(32, 74);
      this.m_ConfirmNewPasscodeLabel.Name = "m_ConfirmNewPasscodeLabel";
      this.m_ConfirmNewPasscodeLabel.Size = new System.Drawing.Size(117, 13);
      this.m_ConfirmNewPasscodeLabel.TabIndex = 4;
      this.m_ConfirmNewPasscodeLabel.Text = "Confirm New Passcode";
      // 
      // m_OkButton
      // 
      this.m_OkButton.Enabled = false;
      this.m_OkButton.Location = new System.Drawing.Point(108, 102);
      this.m_OkButton.Name = "m_OkButton";
      this.m_OkButton.Size = new System.Drawing.Size(75, 23);
      this.m_OkButton.TabIndex = 6;
      this.m_OkButton.Text = "&OK";
      this.m_OkButton.UseVisualStyleBackColor = true;
      this.m_OkButton.Click += new System.EventHandler(this.OnOkButtonClick);
      // 
      // m_CancelButton
      // 
      this.m_CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.m_CancelButton.Location = new System.Drawing.Point(189, 102);
      this.m_CancelButton.Name = "m_CancelButton";
      this.m_CancelButton.Size = new System.Drawing.Size(75, 23);
      this.m_CancelButton.TabIndex = 7;
      this.m_CancelButton.Text = "&Cancel";
      this.m_CancelButton.UseVisualStyleBackColor = true;
      // 
      // ChangePasscodeForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.m_CancelButton;
      this.ClientSize = new System.Drawing.Size(306, 137);
      this.ControlBox = false;
      this.Controls.Add(this.m_CancelButton);
      this.Controls.Add(this.m_OkButton);
      this.Controls.Add(this.m_ConfirmNewPasscodeTextBox);
      this.Controls.Add(this.m_ConfirmNewPasscodeLabel);
      this.Controls.Add(this.m_NewPasscodeTextBox);
      this.Controls.Add(this.m_NewPasscodeLabel);
      this.Controls.Add(this.m_CurrentPasscodeTextBox);
      this.Controls.Add(this.m_CurrentPasscodeLabel);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "ChangePasscodeForm";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Change Passcode";
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    private System.Windows.Forms.Label m_CurrentPasscodeLabel;
    private System.Windows.Forms.TextBox m_CurrentPasscodeTextBox;
    private System.Windows.Forms.TextBox m_NewPasscodeTextBox;
    private System.Windows.Forms.Label m_NewPasscodeLabel;
    private System.Windows.Forms.TextBox m_ConfirmNewPasscodeTextBox;
    private System.Windows.Forms.Label m_ConfirmNewPasscodeLabel;
    private System.Windows.Forms.Button m_OkButton;
    private System.Windows.Forms.Button m_CancelButton;
    private System.ComponentModel.IContainer components;
    #endregion
  }
}
