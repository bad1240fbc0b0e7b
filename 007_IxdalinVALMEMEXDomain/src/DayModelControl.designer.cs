using System;

namespace Ixdalin.VALMEMEX.Domain
{
  public partial class DayModelControl
  {
    /// <summary> 
    ///  Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Clean up any resources being used.
    ///  </summary>
    ///  <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    ///  </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DayModelControl));
      this.m_Panel = new System.Windows.Forms.Panel();
      this.m_ThirdIntervalDeleteButton = new System.Windows.Forms.Button();
      this.m_SecondIntervalDeleteButton = new System.Windows.Forms.Button();
      this.m_FirstIntervalDeleteButton = new System.Windows.Forms.Button();
      this.m_FirstIntervalLabel = new System.Windows.Forms.Label();
      this.m_SecondIntervalLabel = new System.Windows.Forms.Label();
      this.m_ThirdIntervalLabel = new System.Windows.Forms.Label();
      this.m_FirstIntervalEndTimeLabel = new System.Windows.Forms.Label();
      this.m_SecondIntervalEndTimeLabel = new System.Windows.Forms.Label();
      this.m_ThirdIntervalEndTimeLabel = new System.Windows.Forms.Label();
      this.m_ThirdIntervalEndTimePicker = new System.Windows.Forms.DateTimePicker();
      this.m_ThirdIntervalStartTimePicker = new System.Windows.Forms.DateTimePicker();
      this.m_SecondIntervalEndTimePicker = new System.Windows.Forms.DateTimePicker();
      this.m_SecondIntervalStartTimePicker = new System.Windows.Forms.DateTimePicker();
      this.m_FirstIntervalEndTimePicker = new System.Windows.Forms.DateTimePicker();
      this.m_FirstIntervalStartTimeLabel = new System.Windows.Forms.Label();
      this.m_SecondIntervalStartTimeLabel = new System.Windows.Forms.Label();
      this.m_ThirdIntervalStartTimeLabel = new System.Windows.Forms.Label();
      this.m_FirstIntervalStartTimePicker = new System.Windows.Forms.DateTimePicker();
      this.m_TimeGlider = new AdminX.UI.MapPlugIn.TimeGlider();
      this.m_ToolTip = new System.Windows.Forms.ToolTip(this.components);
      this.m_Panel.SuspendLayout();
      this.SuspendLayout();
      // 
      // m_Panel
      // 
      this.m_Panel.Controls.Add(this.m_ThirdIntervalDeleteButton);
      this.m_Panel.Controls.Add(this.m_SecondIntervalDeleteButton);
      this.m_Panel.Controls.Add(this.m_FirstIntervalDeleteButton);
      this.m_Panel.Controls.Add(this.m_FirstIntervalLabel);
      this.m_Panel.Controls.Add(this.m_SecondIntervalLabel);
      this.m_Panel.Controls.Add(this.m_ThirdIntervalLabel);
      this.m_Panel.Controls.Add(this.m_FirstIntervalEndTimeLabel);
      this.m_Panel.Controls.Add(this.m_SecondIntervalEndTimeLabel);
      this.m_Panel.Controls.Add(this.m_ThirdIntervalEndTimeLabel);
      this.m_Panel.Controls.Add(this.m_ThirdIntervalEndTimePicker);
      this.m_Panel.Controls.Add(this.m_ThirdIntervalStartTimePicker);
      this.m_Panel.Controls.Add(this.m_SecondIntervalEndTimePicker);
      this.m_Panel.Controls.Add(this.m_SecondIntervalStartTimePicker);
      this.m_Panel.Controls.Add(this.m_FirstIntervalEndTimePicker);
      this.m_Panel.Controls.Add(this.m_FirstIntervalStartTimeLabel);
      this.m_Panel.Controls.Add(this.m_SecondIntervalStartTimeLabel);
      this.m_Panel.Controls.Add(this.m_ThirdIntervalStartTimeLabel);
      this.m_Panel.Controls.Add(this.m_FirstIntervalStartTimePicker);
      this.m_Panel.Controls.Add(this.m_TimeGlider);
      this.m_Panel.Location = new System.Drawing.Point(0, 0);
      this.m_Panel.Name = "m_Panel";
      this.m_Panel.Size = new System.Drawing.Size(560, 150);
      this.m_Panel.TabIndex = 20;
      // 
      // m_ThirdIntervalDeleteButton
      // 
      this.m_ThirdIntervalDeleteButton.Enabled = false;
      this.m_ThirdIntervalDeleteButton.Image = ((System.Drawing.Image)(resources.GetObject("m_ThirdIntervalDeleteButton.Image")));
      this.m_ThirdIntervalDeleteButton.Location = new System.Drawing.Point(468, 121);
      this.m_ThirdIntervalDeleteButton.Name = "m_ThirdIntervalDeleteButton";
      this.m_ThirdIntervalDeleteButton.Size = new System.Drawing.Size(24, 24);
      this.m_ThirdIntervalDeleteButton.TabIndex = 18;
      this.m_ToolTip.SetToolTip(this.m_ThirdIntervalDeleteButton, "Delete Interval 3");
      this.m_ThirdIntervalDeleteButton.UseVisualStyleBackColor = true;
      this.m_ThirdIntervalDeleteButton.Click += new System.EventHandler(this.OnThirdIntervalDeleteButtonClick);
      // 
      // m_SecondIntervalDeleteButton
      // 
      this.m_SecondIntervalDeleteButton.Enabled = false;
      this.m_SecondIntervalDeleteButton.Image = ((System.Drawing.Image)(resources.GetObject("m_SecondIntervalDeleteButton.Image")));
      this.m_SecondIntervalDeleteButton.Location = new System.Drawing.Point(468, 85);
      this.m_SecondIntervalDeleteButton.Name = "m_SecondIntervalDeleteButton";
      this.m_SecondIntervalDeleteButton.Size = new System.Drawing.Size(24, 24);
      this.m_SecondIntervalDeleteButton.TabIndex = 12;
      this.m_ToolTip.SetToolTip(this.m_SecondIntervalDeleteButton, "Delete Interval 2");
      this.m_SecondIntervalDeleteButton.UseVisualStyleBackColor = true;
      this.m_SecondIntervalDeleteButton.Click += new System.EventHandler(this.OnSecondIntervalDeleteButtonClick);
      // 
      // m_FirstIntervalDeleteButton
      // 
      this.m_FirstIntervalDeleteButton.Enabled = false;
      this.m_FirstIntervalDeleteButton.Image = ((System.Drawing.Image)(resources.GetObject("m_FirstIntervalDeleteButton.Image")));
      this.m_FirstIntervalDeleteButton.Location = new System.Drawing.Point(468, 51);
      this.m_FirstIntervalDeleteButton.Name = "m_FirstIntervalDeleteButton";
      this.m_FirstIntervalDeleteButton.Size = new System.Drawing.Size(24, 24);
      this.m_FirstIntervalDeleteButton.TabIndex = 6;
      this.m_ToolTip.SetToolTip(this.m_FirstIntervalDeleteButton, "Delete Interval 1");
      this.m_FirstIntervalDeleteButton.UseVisualStyleBackColor = true;
      this.m_FirstIntervalDeleteButton.Click += new System.EventHandler(this.OnFirstIntervalDeleteButtonClick);
      // 
      // m_FirstIntervalLabel
      // 
      this.m_FirstIntervalLabel.AutoSize = true;
      this.m_FirstIntervalLabel.ForeColor = System.Drawing.Color.Blue;
      this.m_FirstIntervalLabel.Location = new System.Drawing.Point(404, 57);
      this.m_FirstIntervalLabel.Name = "m_FirstIntervalLabel";
      this.m_FirstIntervalLabel.Size = new System.Drawing.Size(51, 13);
      this.m_FirstIntervalLabel.TabIndex = 5;
      this.m_FirstIntervalLabel.Text = "Interval 1";
      // 
      // m_SecondIntervalLabel
      // 
      this.m_SecondIntervalLabel.AutoSize = true;
      this.m_SecondIntervalLabel.ForeColor = System.Drawing.Color.Green;
      this.m_SecondIntervalLabel.Location = new System.Drawing.Point(404, 91);
      this.m_SecondIntervalLabel.Name = "m_SecondIntervalLabel";
      this.m_SecondIntervalLabel.Size = new System.Drawing.Size(51, 13);
      this.m_SecondIntervalLabel.TabIndex = 11;
      this.m_SecondIntervalLabel.Text = "Interval 2";
      // 
      // m_ThirdIntervalLabel
      // 
      this.m_ThirdIntervalLabel.AutoSize = true;
      this.m_ThirdIntervalLabel.ForeColor = System.Drawing.Color.Red;
      this.m_ThirdIntervalLabel.Location = new System.Drawing.Point(404, 127);
      this.m_ThirdIntervalLabel.Name = "m_ThirdIntervalLabel";
      this.m_ThirdIntervalLabel.Size = new System.Drawing.Size(51, 13);
      this.m_ThirdIntervalLabel.TabIndex = 17;
      this.m_ThirdIntervalLabel.Text = "Interval 3";
      // 
      // m_FirstIntervalEndTimeLabel
      // 
      this.m_FirstIntervalEndTimeLabel.AutoSize = true;
      this.m_FirstIntervalEndTimeLabel.Location = new System.Drawing.Point(203, 57);
      this.m_FirstIntervalEndTimeLabel.Name = "m_FirstIntervalEndTimeLabel";
      this.m_FirstIntervalEndTimeLabel.Size = new System.Drawing.Size(23, 13);
      this.m_FirstIntervalEndTimeLabel.TabIndex = 3;
      this.m_FirstIntervalEndTimeLabel.Text = "To:";
      // 
      // m_SecondIntervalEndTimeLabel
      // 
      this.m_SecondIntervalEndTimeLabel.AutoSize = true;
      this.m_SecondIntervalEndTimeLabel.Location = new System.Drawing.Point(203, 91);
      this.m_SecondIntervalEndTimeLabel.Name = "m_SecondIntervalEndTimeLabel";
      this.m_SecondIntervalEndTimeLabel.Size = new System.Drawing.Size(23, 13);
      this.m_SecondIntervalEndTimeLabel.TabIndex = 9;
      this.m_SecondIntervalEndTimeLabel.Text = "To:";
      // 
      // m_ThirdIntervalEndTimeLabel
      // 
      this.m_ThirdIntervalEndTimeLabel.AutoSize = true;
      this.m_ThirdIntervalEndTimeLabel.Location = new System.Drawing.Point(203, 127);
      this.m_ThirdIntervalEndTimeLabel.Name = "m_ThirdIntervalEndTimeLabel";
      this.m_ThirdIntervalEndTimeLabel.Size = new System.Drawing.Size(23, 13);
      this.m_ThirdIntervalEndTimeLabel.TabIndex = 15;
      this.m_ThirdIntervalEndTimeLabel.Text = "To:";
      // 
      // m_ThirdIntervalEndTimePicker
      // 
      this.m_ThirdIntervalEndTimePicker.CustomFormat = "HH:mm:ss";
      this.m_ThirdIntervalEndTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
      this.m_ThirdIntervalEndTimePicker.Location = new System.Drawing.Point(250, 121);
      this.m_ThirdIntervalEndTimePicker.Name = "m_ThirdIntervalEndTimePicker";
      this.m_ThirdIntervalEndTimePicker.ShowUpDown = true;
      this.m_ThirdIntervalEndTimePicker.Size = new System.Drawing.Size(94, 20);
      this.m_ThirdIntervalEndTimePicker.TabIndex = 16;
      this.m_ThirdIntervalEndTimePicker.ValueChanged += new System.EventHandler(this.OnThirdIntervalEndTimeChanged);
      // 
      // m_ThirdIntervalStartTimePicker
      // 
      this.m_ThirdIntervalStartTimePicker.CustomFormat = "HH:mm:ss";
      this.m_ThirdIntervalStartTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
      this.m_ThirdIntervalStartTimePicker.Location = new System.Drawing.Point(66, 121);
      this.m_ThirdIntervalStartTimePicker.Name = "m_ThirdIntervalStartTimePicker";
      this.m_ThirdIntervalStartTimePicker.ShowUpDown = true;
      this.m_ThirdIntervalStartTimePicker.Size = new System.Drawing.Size(94, 20);
      this.m_ThirdIntervalStartTimePicker.TabIndex = 14;
      this.m_ThirdIntervalStartTimePicker.ValueChanged += new System.EventHandler(this.OnThirdIntervalStartTimeChanged);
      // 
      // m_SecondIntervalEndTimePicker
      // 
      this.m_SecondIntervalEndTimePicker.CustomFormat = "HH:mm:ss";
      this.m_SecondIntervalEndTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
      this.m_SecondIntervalEndTimePicker.Location = new System.Drawing.Point(250, 85);
      this.m_SecondIntervalEndTimePicker.Name = "m_SecondIntervalEndTimePicker";
      this.m_SecondIntervalEndTimePicker.ShowUpDown = true;
      this.m_SecondIntervalEndTimePicker.Size = new System.Drawing.Size(94, 20);
      this.m_SecondIntervalEndTimePicker.TabIndex = 10;
      this.m_SecondIntervalEndTimePicker.ValueChanged += new System.EventHandler(this.OnSecondIntervalEndTimeChanged);
      // 
      // m_SecondIntervalStartTimePicker
      // 
      this.m_SecondIntervalStartTimePicker.CustomFormat = "HH:mm:ss";
      this.m_SecondIntervalStartTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
      this.m_SecondIntervalStartTimePicker.Location = new System.Drawing.Point(66, 85);
      this.m_SecondIntervalStartTimePicker.Name = "m_SecondIntervalStartTimePicker";
      this.m_SecondIntervalStartTimePicker.ShowUpDown = true;
      this.m_SecondIntervalStartTimePicker.Size = new System.Drawing.Size(94, 20);
      this.m_SecondIntervalStartTimePicker.TabIndex = 8;
      this.m_SecondIntervalStartTimePicker.ValueChanged += new System.EventHandler(this.OnSecondIntervalStartTimeChanged);
      // 
      // m_FirstIntervalEndTimePicker
      // 
      this.m_FirstIntervalEndTimePicker.CustomFormat = "HH:mm:ss";
      this.m_FirstIntervalEndTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
      this.m_FirstIntervalEndTimePicker.Location = new System.Drawing.Point(250, 51);
      this.m_FirstIntervalEndTimePicker.Name = "m_FirstIntervalEndTimePicker";
      this.m_FirstIntervalEndTimePicker.ShowUpDown = true;
      this.m_FirstIntervalEndTimePicker.Size = new System.Drawing.Size(94, 20);
      this.m_FirstIntervalEndTimePicker.TabIndex = 4;
      this.m_FirstIntervalEndTimePicker.ValueChanged += new System.EventHandler(this.OnFirstIntervalEndTimeChanged);
      // 
      // m_FirstIntervalStartTimeLabel
      // 
      this.m_FirstIntervalStartTimeLabel.AutoSize = true;
      this.m_FirstIntervalStartTimeLabel.Location = new System.Drawing.Point(3, 57);
      this.m_FirstIntervalStartTimeLabel.Name = "m_FirstIntervalStartTimeLabel";
      this.m_FirstIntervalStartTimeLabel.Size = new System.Drawing.Size(33, 13);
      this.m_FirstIntervalStartTimeLabel.TabIndex = 1;
      this.m_FirstIntervalStartTimeLabel.Text = "From:";
      // 
      // m_SecondIntervalStartTimeLabel
      // 
      this.m_SecondIntervalStartTimeLabel.AutoSize = true;
      this.m_SecondIntervalStartTimeLabel.Location = new System.Drawing.Point(3, 91);
      this.m_SecondIntervalStartTimeLabel.Name = "m_SecondIntervalStartTimeLabel";
      this.m_SecondIntervalStartTimeLabel.Size = new System.Drawing.Size(33, 13);
      this.m_SecondIntervalStartTimeLabel.TabIndex = 7;
      this.m_SecondIntervalStartTimeLabel.Text = "From:";
      // 
      // m_ThirdIntervalStartTimeLabel
      // 
      this.m_ThirdIntervalStartTimeLabel.AutoSize = true;
      this.m_ThirdIntervalStartTimeLabel.Location = new System.Drawing.Point(3, 127);
      this.m_ThirdIntervalStartTimeLabel.Name = "m_ThirdIntervalStartTimeLabel";
      this.m_ThirdIntervalStartTimeLabel.Size = new System.Drawing.Size(33, 13);
      this.m_ThirdIntervalStartTimeLabel.TabIndex = 13;
      this.m_ThirdIntervalStartTimeLabel.Text = "From:";
      // 
      // m_FirstIntervalStartTimePicker
      // 
      this.m_FirstIntervalStartTimePicker.CustomFormat = "HH:mm:ss";
      this.m_FirstIntervalStartTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
      this.m_FirstIntervalStartTimePicker.Location = new System.Drawing.Point(66, 51);
      this.m_FirstIntervalStartTimePicker.Name = "m_FirstIntervalStartTimePicker";
      this.m_FirstIntervalStartTimePicker.ShowUpDown = true;
      this.m_FirstIntervalStartTimePicker.Size = new System.Drawing.Size(94, 20);
      this.m_FirstIntervalStartTimePicker.TabIndex = 2;
      this.m_FirstIntervalStartTimePicker.ValueChanged += new System.EventHandler(this.OnFirstIntervalStartTimeChanged);
      // 
      // m_TimeGlider
      // 
      this.m_TimeGlider.Location = new System.Drawing.Point(0, 6);
      this.m_TimeGlider.Name = "m_TimeGlider";
      this.m_TimeGlider.Size = new System.Drawing.Size(560, 33);
      this.m_TimeGlider.TabIndex = 0;
      // 
      // DayModelControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.m_Panel);
      this.Name = "DayModelControl";
      this.Size = new System.Drawing.Size(560, 150);
      this.m_Panel.ResumeLayout(false);
      this.m_Panel.PerformLayout();
      this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.Panel m_Panel;
    private System.Windows.Forms.Button m_ThirdIntervalDeleteButton;
    private System.Windows.Forms.Button m_SecondIntervalDeleteButton;
    private System.Windows.Forms.Button m_FirstIntervalDeleteButton;
    private System.Windows.Forms.Label m_FirstIntervalLabel;
    private System.Windows.Forms.Label m_SecondIntervalLabel;
    private System.Windows.Forms.Label m_ThirdIntervalLabel;
    private System.Windows.Forms.Label m_FirstIntervalEndTimeLabel;
    private System.Windows.Forms.Label m_SecondIntervalEndTimeLabel;
    private System.Windows.Forms.Label m_ThirdIntervalEndTimeLabel;
    private System.Windows.Forms.DateTimePicker m_ThirdIntervalEndTimePicker;
    private System.Windows.Forms.DateTimePicker m_ThirdIntervalStartTimePicker;
    private System.Windows.Forms.DateTimePicker m_SecondIntervalEndTimePicker;
    private System.Windows.Forms.DateTimePicker m_SecondIntervalStartTimePicker;
    private System.Windows.Forms.DateTimePicker m_FirstIntervalEndTimePicker;
    private System.Windows.Forms.Label m_FirstIntervalStartTimeLabel;
    private System.Windows.Forms.Label m_SecondIntervalStartTimeLabel;
    private System.Windows.Forms.Label m_ThirdIntervalStartTimeLabel;
    private System.Windows.Forms.DateTimePicker m_FirstIntervalStartTimePicker;
    private AdminX.UI.MapPlugIn.TimeGlider m_TimeGlider;
    private System.Windows.Forms.ToolTip m_ToolTip;
  }
}
