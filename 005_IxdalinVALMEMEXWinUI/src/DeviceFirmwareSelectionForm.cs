/*
 * Lets the user pick firmware image files for up to four kinds of connected device and exposes the
 * chosen paths through four read-only properties. The constructor enables each checkbox and browse
 * button pair only when that device's count is positive. Each browse handler shows a file dialog
 * and checks the chosen name against a device-type prefix with IsValidFirmwareFile. It then writes
 * the path, or an empty string on rejection, into a read-only text box and ticks the matching
 * checkbox. EnableOkButton is wired to every CheckedChanged and TextChanged event and enables OK
 * whenever any property yields a nonempty path.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using log4net;
using System.Reflection;
using Ixdalin.VALMEMEX.Domain;

namespace Ixdalin.VALMEMEX.Win.UI
{
	public class DeviceFirmwareSelectionForm : IxdalinForm
	{
		/// <summary>
		/// Logger for this form
		/// </summary>
		private static readonly ILog m_Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// Creates the form for the devices connected to the given panel
		/// </summary>
		public DeviceFirmwareSelectionForm(MapSecurityPanel panel)
			: this(panel.ConnectedDEModuleCount,
					panel.ConnectedControlCenterCount,
					panel.ConnectedPowerSupplyCount,
					panel.ConnectedZalnoNexCount)
		{
		}

		/// <summary>
		/// A count of zero or less disables both the checkbox and the browse button, so that
		/// device's file can never be chosen. Its property then stays empty unless the text box
		/// already holds text and the box is checked.
		/// </summary>
		public DeviceFirmwareSelectionForm(int deModuleCount,
			int keypadCount,
			int powerSupplyCount,
			int zalnoNexCount)
		{
			InitializeComponent();
			// Localize must run after InitializeComponent, because it writes to controls that
			// InitializeComponent creates and because it must overwrite the designer's default
			// texts.
			Localize();
			m_DeModuleCheckBox.Enabled = deModuleCount > 0;
			m_DeModuleButton.Enabled = m_DeModuleCheckBox.Enabled;

			m_KeypadCheckBox.Enabled = keypadCount > 0;
			m_KeypadButton.Enabled = m_KeypadCheckBox.Enabled;

			m_PowerSupplyCheckBox.Enabled = powerSupplyCount > 0;
			m_PowerSupplyButton.Enabled = m_PowerSupplyCheckBox.Enabled;

			m_ZalnoNexCheckBox.Enabled = zalnoNexCount > 0;
			m_ZalnoNexButton.Enabled = m_ZalnoNexCheckBox.Enabled;
		}

		/// <summary>
		/// /Localize the control
		/// </summary>
		private void Localize()
		{
			// Each text comes from the resource lookup by key, replacing the literal text set in
			// InitializeComponent.
			Text = Program.ResourceManager.GetString("DeviceFirmwareSelectionFormTitle");
			m_DeModuleCheckBox.Text = Program.ResourceManager.GetString("DE Module Firmware");
			m_KeypadCheckBox.Text = Program.ResourceManager.GetString("Keypad Firmware");
			m_PowerSupplyCheckBox.Text = Program.ResourceManager.GetString("Power Supply Firmware");
			m_ZalnoNexCheckBox.Text = Program.ResourceManager.GetString("CALDELIO Gateway Firmware");
			m_OkButton.Text = Program.ResourceManager.GetString("OK");
			m_CancelButton.Text = Program.ResourceManager.GetString("Cancel");
		}

		/// <summary>
		/// Browse for the DE module firmware
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnDeModuleButtonClick(object sender, EventArgs e)
		{
			using (OpenFileDialog dlg = new OpenFileDialog())
			{
				dlg.Title = Program.ResourceManager.GetString("SelectDEModuleFirmware");
				// The filter offers two entries, plain .bin and .bin.bz2; the first is shown by
				// default.
				dlg.Filter = "(*.bin)|*.bin|(*.bin.bz2)|*.bin.bz2";
				// A cancelled dialog leaves the earlier selection and checkbox state untouched.
				if (dlg.ShowDialog(this) == DialogResult.OK)
				{
					if (IsValidFirmwareFile(dlg.FileName, "DEModule_FW"))
					{
						m_DeModuleTextBox.Text = dlg.FileName;
						m_DeModuleCheckBox.Checked = true;
					}
					else
					{
						// A rejected file clears the path while still ticking the box.
						// DeModuleFileName needs nonempty text, so it returns empty and this row
						// cannot enable OK.
						m_DeModuleTextBox.Text = string.Empty;
						m_DeModuleCheckBox.Checked = true;
					}
					// The tooltip repeats the full path, which may be wider than the text box;
					// after a rejection it is set to empty text.
					m_ToolTip.SetToolTip(m_DeModuleTextBox, m_DeModuleTextBox.Text);
				}
			}
		}

		/// <summary>
		/// Browse for the keypad firmware
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnKeypadButtonClick(object sender, EventArgs e)
		{
			using (OpenFileDialog dlg = new OpenFileDialog())
			{
				dlg.Title = Program.ResourceManager.GetString("SelectKeypadFirmware");
				dlg.Filter = "(*.bin)|*.bin|(*.bin.bz2)|*.bin.bz2";
				if (dlg.ShowDialog(this) == DialogResult.OK)
				{
					if (IsValidFirmwareFile(dlg.FileName, "Keypad_FW"))
					{
						m_KeypadTextBox.Text = dlg.FileName;
						m_KeypadCheckBox.Checked = true;
					}
					else
					{
						m_KeypadTextBox.Text = string.Empty;
						m_KeypadCheckBox.Checked = true;
					}

					m_ToolTip.SetToolTip(m_KeypadTextBox, m_KeypadTextBox.Text);
				}
			}
		}

		private void OnPowerSupplyButtonClick(object sender, EventArgs e)
		{
			using (OpenFileDialog dlg = new OpenFileDialog())
			{
				dlg.Title = Program.ResourceManager.GetString("SelectPowerSupplyFirmware");
				dlg.Filter = "(*.bin)|*.bin|(*.bin.bz2)|*.bin.bz2";
				if (dlg.ShowDialog(this) == DialogResult.OK)
				{
					if (IsValidFirmwareFile(dlg.FileName, "PS_FW"))
					{
						m_PowerSupplyTextBox.Text = dlg.FileName;
						m_PowerSupplyCheckBox.Checked = true;
					}
					else
					{
						m_PowerSupplyTextBox.Text = string.Empty;
						m_PowerSupplyCheckBox.Checked = true;
					}

					m_ToolTip.SetToolTip(m_PowerSupplyTextBox, m_PowerSupplyTextBox.Text);
				}
			}
		}

		private void OnZalnoNexButtonClick(object sender, EventArgs e)
		{
			using (OpenFileDialog dlg = new OpenFileDialog())
			{
				dlg.Title = Program.ResourceManager.GetString("SelectZalnoNexFirmware");
				dlg.Filter = "(*.bin)|*.bin|(*.bin.bz2)|*.bin.bz2";
				if (dlg.ShowDialog(this) == DialogResult.OK)
				{
					if (IsValidFirmwareFile(dlg.FileName, "Gateway_FW"))
					{
						m_ZalnoNexTextBox.Text = dlg.FileName;
						m_ZalnoNexCheckBox.Checked = true;
					}
					else
					{
						m_ZalnoNexTextBox.Text = string.Empty;
						m_ZalnoNexCheckBox.Checked = true;
					}

					m_ToolTip.SetToolTip(m_ZalnoNexTextBox, m_ZalnoNexTextBox.Text);
				}
			}
		}

		/// <summary>
		/// Returns true only for an existing file named
		/// "&lt;deviceType&gt;-&lt;x&gt;.&lt;y&gt;.&lt;z&gt;.bin" or ".bin.bz2". For example,
		/// "Keypad_FW-2.1.7.bin.bz2" splits on '-' into "Keypad_FW" and "2.1.7.bin.bz2". The last
		/// ".bin" is at index 5, leaving "2.1.7", which gives three tokens, so the name is valid.
		/// The tokens are not checked to be numbers, so "a..b" also passes. A second '-' anywhere
		/// in the name gives more than two parts and fails.
		/// </summary>
		private bool IsValidFirmwareFile(string fileName, string deviceType)
		{
			bool isValid = false;
			// A null or empty name, or a file that does not exist, returns false without showing
			// any message.
			if (!string.IsNullOrEmpty(fileName))
			{
				try
				{
					FileInfo fi = new FileInfo(fileName);
					if (fi.Exists)
					{
						// The file name should be in format of 'DEModule_FW-1024.4.005.bin' or 'DEModule_FW-1024.4.005.bin.bz2', 
						// where 'DEModule_FW' indicates the device type, followed by three dot-separated version numbers
						string[] parts = fi.Name.Split('-');
						// The device type must match exactly, with case, because == compares
						// strings ordinally. The extension test ignores case.
						if ((parts.Length == 2)
						&& (parts[0] == deviceType)
						&& (parts[1].EndsWith(".bin", StringComparison.InvariantCultureIgnoreCase)
							|| (parts[1].EndsWith(".bin.bz2", StringComparison.InvariantCultureIgnoreCase))))
						{
							// The last ".bin" starts the extension in both accepted forms, because
							// ".bz2" holds no ".bin". A name of "X-.bin" leaves an empty version
							// string and only one token, so it fails.
							int binIndex = parts[1].LastIndexOf(".bin", StringComparison.InvariantCultureIgnoreCase);
							string versions = parts[1].Substring(0, binIndex);
							string[] tokens = versions.Split('.');
							if (tokens.Length == 3)
							{
								isValid = true;
							}
						}

						// The warning appears only for an existing file whose name fails the
						// pattern.
						if (!isValid)
						{
							string textFormat = Program.ResourceManager.GetString("InvalidFirmwareFileText");
							string text = String.Format(textFormat, fileName);
							ShowMessageBox(text, Program.ResourceManager.GetString("InvalidFirmwareFileCaption"),
										   MessageBoxButtons.OK, MessageBoxIcon.Warning,
										   MessageBoxDefaultButton.Button1);
						}
					}
				}
				catch (Exception x)
				{
					// Any exception, for example one raised by FileInfo on a malformed path, is
					// only logged, and false is returned with no message.
					if (m_Logger.IsErrorEnabled) m_Logger.Error("", x);
				}
			}

			return isValid;
		}
		/// <summary>
		/// Keeps the DE Module firmware file name
		/// </summary>
		public string DeModuleFileName
		{
			get
			{
				// The path is returned only when the box is checked and the text box is nonempty.
				// Unchecking a row therefore removes its file from the result without clearing the
				// text.
				return m_DeModuleCheckBox.Checked && m_DeModuleTextBox.Text.Length > 0
					   ? m_DeModuleTextBox.Text
					   : string.Empty;
			}
		}

		/// <summary>
		/// Keeps the keypad firmware file name
		/// </summary>
		public string KeypadFileName
		{
			get
			{
				return m_KeypadCheckBox.Checked && m_KeypadTextBox.Text.Length > 0
					   ? m_KeypadTextBox.Text
					   : string.Empty;
			}
		}

		public string PowerSupplyFileName
		{
			get
			{
				return m_PowerSupplyCheckBox.Checked && m_PowerSupplyTextBox.Text.Length > 0
					   ? m_PowerSupplyTextBox.Text
					   : string.Empty;
			}
		}

		public string ZalnoNexFileName
		{
			get
			{
				return m_ZalnoNexCheckBox.Checked && m_ZalnoNexTextBox.Text.Length > 0
					   ? m_ZalnoNexTextBox.Text
					   : string.Empty;
			}
		}

		/// <summary>
		/// Activate the OK button when a file has been selected
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void EnableOkButton(object sender, EventArgs e)
		{
			// OK starts disabled in the designer and is recomputed on every checkbox or text
			// change, so clearing or unchecking the last selected row disables it again.
			m_OkButton.Enabled = DeModuleFileName.Length > 0 ||
								 KeypadFileName.Length > 0 ||
								 PowerSupplyFileName.Length > 0 ||
								 ZalnoNexFileName.Length > 0;
		}

		/// <summary>
		/// Dispose all resource allocated
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					// The components container owns the tooltip, so disposing it releases the
					// tooltip as well.
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Forms Designer generated code
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.CheckBox m_DeModuleCheckBox;

		private System.Windows.Forms.Button m_DeModuleButton;
		private System.Windows.Forms.TextBox m_DeModuleTextBox;
		private System.Windows.Forms.TextBox m_KeypadTextBox;
		private System.Windows.Forms.Button m_KeypadButton;
		private System.Windows.Forms.CheckBox m_KeypadCheckBox;
		private System.Windows.Forms.TextBox m_PowerSupplyTextBox;
		private System.Windows.Forms.Button m_PowerSupplyButton;
		private System.Windows.Forms.CheckBox m_PowerSupplyCheckBox;
		private System.Windows.Forms.TextBox m_ZalnoNexTextBox;
		private System.Windows.Forms.Button m_ZalnoNexButton;
		private System.Windows.Forms.CheckBox m_ZalnoNexCheckBox;
		private System.Windows.Forms.Button m_OkButton;
		private System.Windows.Forms.Button m_CancelButton;
		/// <summary>
		/// Created with the components container, which ties its lifetime to the form's Dispose.
		/// </summary>
		private System.Windows.Forms.ToolTip m_ToolTip;

		/// <summary>
		/// Required method for Designer support
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.m_DeModuleCheckBox = new System.Windows.Forms.CheckBox();
			this.m_DeModuleButton = new System.Windows.Forms.Button();
			this.m_DeModuleTextBox = new System.Windows.Forms.TextBox();
			this.m_KeypadTextBox = new System.Windows.Forms.TextBox();
			this.m_KeypadButton = new System.Windows.Forms.Button();
			this.m_KeypadCheckBox = new System.Windows.Forms.CheckBox();
			this.m_PowerSupplyTextBox = new System.Windows.Forms.TextBox();
			this.m_PowerSupplyButton = new System.Windows.Forms.Button();
			this.m_PowerSupplyCheckBox = new System.Windows.Forms.CheckBox();
			this.m_ZalnoNexTextBox = new System.Windows.Forms.TextBox();
			this.m_ZalnoNexButton = new System.Windows.Forms.Button();
			this.m_ZalnoNexCheckBox = new System.Windows.Forms.CheckBox();
			this.m_OkButton = new System.Windows.Forms.Button();
			this.m_CancelButton = new System.Windows.Forms.Button();
			this.m_ToolTip = new System.Windows.Forms.ToolTip(this.components);
			this.SuspendLayout();
			//
			// m_DeModuleCheckBox
			//
			this.m_DeModuleCheckBox.AutoSize = true;
			this.m_DeModuleCheckBox.Location = new System.Drawing.Point(31, 22);
			this.m_DeModuleCheckBox.Name = "m_DeModuleCheckBox";
			this.m_DeModuleCheckBox.Size = new System.Drawing.Size(124, 17);
			this.m_DeModuleCheckBox.TabIndex = 0;
			this.m_DeModuleCheckBox.Text = "DE Module Firmware";
			this.m_DeModuleCheckBox.UseVisualStyleBackColor = true;
			this.m_DeModuleCheckBox.CheckedChanged += new System.EventHandler(this.EnableOkButton);
			//
			// m_DeModuleButton
			//
			this.m_DeModuleButton.Location = new System.Drawing.Point(505, 20);
			this.m_DeModuleButton.Name = "m_DeModuleButton";
			this.m_DeModuleButton.Size = new System.Drawing.Size(27, 23);
			this.m_DeModuleButton.TabIndex = 1;
			this.m_DeModuleButton.Text = "...";
			this.m_DeModuleButton.UseVisualStyleBackColor = true;
			this.m_DeModuleButton.Click += new System.EventHandler(this.OnDeModuleButtonClick);
			//
			// m_DeModuleTextBox
			//
			this.m_DeModuleTextBox.Location = new System.Drawing.Point(173, 20);
			this.m_DeModuleTextBox.Name = "m_DeModuleTextBox";
			this.m_DeModuleTextBox.ReadOnly = true;
			this.m_DeModuleTextBox.Size = new System.Drawing.Size(326, 20);
			this.m_DeModuleTextBox.TabIndex = 2;
			this.m_DeModuleTextBox.TextChanged += new System.EventHandler(this.EnableOkButton);
			//
			// m_KeypadTextBox
			//
			this.m_KeypadTextBox.Location = new System.Drawing.Point(173, 56);
			this.m_KeypadTextBox.Name = "m_KeypadTextBox";
			this.m_KeypadTextBox.ReadOnly = true;
			this.m_KeypadTextBox.Size = new System.Drawing.Size(326, 20);
			this.m_KeypadTextBox.TabIndex = 5;
			this.m_KeypadTextBox.TextChanged += new System.EventHandler(this.EnableOkButton);
			//
			// m_KeypadButton
			//
			this.m_KeypadButton.Location = new System.Drawing.Point(505, 56);
			this.m_KeypadButton.Name = "m_KeypadButton";
			this.m_KeypadButton.Size = new System.Drawing.Size(27, 23);
			this.m_KeypadButton.TabIndex = 4;
			this.m_KeypadButton.Text = "...";
			this.m_KeypadButton.UseVisualStyleBackColor = true;
			this.m_KeypadButton.Click += new System.EventHandler(this.OnKeypadButtonClick);
			//
			// m_KeypadCheckBox
			//
			this.m_KeypadCheckBox.AutoSize = true;
			this.m_KeypadCheckBox.Location = new System.Drawing.Point(31, 58);
			this.m_KeypadCheckBox.Name = "m_KeypadCheckBox";
			this.m_KeypadCheckBox.Size = new System.Drawing.Size(107, 17);
			this.m_KeypadCheckBox.TabIndex = 3;
			this.m_KeypadCheckBox.Text = "Keypad Firmware";
			this.m_KeypadCheckBox.UseVisualStyleBackColor = true;
			this.m_KeypadCheckBox.CheckedChanged += new System.EventHandler(this.EnableOkButton);
			//
			// m_PowerSupplyTextBox
			//
			this.m_PowerSupplyTextBox.Location = new System.Drawing.Point(173, 93);
			this.m_PowerSupplyTextBox.Name = "m_PowerSupplyTextBox";
			this.m_PowerSupplyTextBox.ReadOnly = true;
			this.m_PowerSupplyTextBox.Size = new System.Drawing.Size(326, 20);
			this.m_PowerSupplyTextBox.TabIndex = 8;
			this.m_PowerSupplyTextBox.TextChanged += new System.EventHandler(this.EnableOkButton);
			//
			// m_PowerSupplyButton
			//
			this.m_PowerSupplyButton.Location = new System.Drawing.Point(505, 93);
			this.m_PowerSupplyButton.Name = "m_PowerSupplyButton";
			this.m_PowerSupplyButton.Size = new System.Drawing.Size(27, 23);
			this.m_PowerSupplyButton.TabIndex = 7;
			this.m_PowerSupplyButton.Text = "...";
			this.m_PowerSupplyButton.UseVisualStyleBackColor = true;
			this.m_PowerSupplyButton.Click += new System.EventHandler(this.OnPowerSupplyButtonClick);
			//
			// m_PowerSupplyCheckBox
			//
			this.m_PowerSupplyCheckBox.AutoSize = true;
			this.m_PowerSupplyCheckBox.Location = new System.Drawing.Point(31, 95);
			this.m_PowerSupplyCheckBox.Name = "m_PowerSupplyCheckBox";
			this.m_PowerSupplyCheckBox.Size = new System.Drawing.Size(136, 17);
			this.m_PowerSupplyCheckBox.TabIndex = 6;
			this.m_PowerSupplyCheckBox.Text = "Power Supply Firmware";
			this.m_PowerSupplyCheckBox.UseVisualStyleBackColor = true;
			this.m_PowerSupplyCheckBox.CheckedChanged += new System.EventHandler(this.EnableOkButton);
			//
			// m_ZalnoNexTextBox
			//
			this.m_ZalnoNexTextBox.Location = new System.Drawing.Point(174, 128);
			this.m_ZalnoNexTextBox.Name = "m_ZalnoNexTextBox";
			this.m_ZalnoNexTextBox.ReadOnly = true;
			this.m_ZalnoNexTextBox.Size = new System.Drawing.Size(325, 20);
			this.m_ZalnoNexTextBox.TabIndex = 11;
			this.m_ZalnoNexTextBox.TextChanged += new System.EventHandler(this.EnableOkButton);
			//
			// m_ZalnoNexButton
			//
			this.m_ZalnoNexButton.Location = new System.Drawing.Point(505, 128);
			this.m_ZalnoNexButton.Name = "m_ZalnoNexButton";
			this.m_ZalnoNexButton.Size = new System.Drawing.Size(27, 23);
			this.m_ZalnoNexButton.TabIndex = 10;
			this.m_ZalnoNexButton.Text = "...";
			this.m_ZalnoNexButton.UseVisualStyleBackColor = true;
			this.m_ZalnoNexButton.Click += new System.EventHandler(this.OnZalnoNexButtonClick);
			//
			// m_ZalnoNexCheckBox
			//
			this.m_ZalnoNexCheckBox.AutoSize = true;
			this.m_ZalnoNexCheckBox.Location = new System.Drawing.Point(31, 130);
			this.m_ZalnoNexCheckBox.Name = "m_ZalnoNexCheckBox";
			this.m_ZalnoNexCheckBox.Size = new System.Drawing.Size(137, 17);
			this.m_ZalnoNexCheckBox.TabIndex = 9;
			this.m_ZalnoNexCheckBox.Text = "CALDELIO Gateway Firmware";
			this.m_ZalnoNexCheckBox.UseVisualStyleBackColor = true;
			this.m_ZalnoNexCheckBox.CheckedChanged += new System.EventHandler(this.EnableOkButton);
			//
			// m_OkButton
			//
			this.m_OkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.m_OkButton.Enabled = false;
			this.m_OkButton.Location = new System.Drawing.Point(375, 170);
			this.m_OkButton.Name = "m_OkButton";
			this.m_OkButton.Size = new System.Drawing.Size(75, 23);
			this.m_OkButton.TabIndex = 16;
			this.m_OkButton.Text = "&OK";
			this.m_OkButton.UseVisualStyleBackColor = true;
			//
			// m_CancelButton
			//
			this.m_CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_CancelButton.Location = new System.Drawing.Point(457, 170);
			this.m_CancelButton.Name = "m_CancelButton";
			this.m_CancelButton.Size = new System.Drawing.Size(75, 23);
			this.m_CancelButton.TabIndex = 17;
			this.m_CancelButton.Text = "&Cancel";
			this.m_CancelButton.UseVisualStyleBackColor = true;
			//
			// DeviceFirmwareSelectionForm
			//
			this.AcceptButton = this.m_OkButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.m_CancelButton;
			this.ClientSize = new System.Drawing.Size(555, 213);
			this.ControlBox = false;
			this.Controls.Add(this.m_CancelButton);
			this.Controls.Add(this.m_OkButton);
			this.Controls.Add(this.m_ZalnoNexTextBox);
			this.Controls.Add(this.m_ZalnoNexButton);
			this.Controls.Add(this.m_ZalnoNexCheckBox);
			this.Controls.Add(this.m_PowerSupplyTextBox);
			this.Controls.Add(this.m_PowerSupplyButton);
			this.Controls.Add(this.m_PowerSupplyCheckBox);
			this.Controls.Add(this.m_KeypadTextBox);
			this.Controls.Add(this.m_KeypadButton);
			this.Controls.Add(this.m_KeypadCheckBox);
			this.Controls.Add(this.m_DeModuleTextBox);
			this.Controls.Add(this.m_DeModuleButton);
			this.Controls.Add(this.m_DeModuleCheckBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DeviceFirmwareSelectionForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Device Firmware Selection";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
