/*
 * Shows the current panel's connection and retrieval statistics, taken from
 * ValmemexSession.CurrentPanel, in a fixed dialog. The constructor builds the controls, sets the
 * captions from Program.ResourceManager, bolds the three recorded dates on the calendar and fills
 * the value labels. A timer enabled in InitializeComponent calls LoadStatistics every 1000 ms, so
 * the "ago" texts and the duration stay current while the dialog is open. The calendar dates are
 * set only once and are not refreshed by the timer.
 */
using System;
using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;

using Ixdalin.VALMEMEX.Domain;

namespace Ixdalin.VALMEMEX.Win.UI
{
  public class PanelStatisticsForm : IxdalinForm
  {
    private IContainer components;
    private Label m_LastConnectionLabel;
    private Label m_LastUserRetrieveLabel;
    private MonthCalendar m_MonthCalendar;
    private Label m_LastDurationLabel;
    private Label m_LastHistoryRetrieveLabel;
    private Button m_CloseButton;
    private Label m_LastConnectionDaysAgoLabel;
    private Label m_LastUserRetrieveDaysAgoLabel;
    private Label m_LastHistoryRetrieveDaysAgoLabel;
    private Label m_LastConnectionValueLabel;
    private Label m_LastUserRetrieveValueLabel;
    private Label m_LastHistoryRetrieveValueLabel;
    private Label m_DurationValueLabel;
    /// <summary>
    /// Created with components as its container, so Dispose on the form also disposes the timer.
    /// </summary>
    private Timer m_ElapsedTimer;



    public PanelStatisticsForm()
    {
      InitializeComponent();
      Localize();

      // Marks the days of the last connection, user retrieve and history retrieve, whether or not
      // each event ever happened.
      m_MonthCalendar.BoldedDates = new DateTime[] 
      { 
        ValmemexSession.CurrentPanel.LastConnectedTime, 
        ValmemexSession.CurrentPanel.LastGetUsersTime, 
        ValmemexSession.CurrentPanel.LastGetHistoryTime 
      };

      LoadStatistics(); 
    }

    private void Localize()
    {                              
      Text = Program.ResourceManager.GetString("PanelStatisticsFormTitle");
      m_LastConnectionLabel.Text = Program.ResourceManager.GetString("Last Connection");
      m_LastUserRetrieveLabel.Text = Program.ResourceManager.GetString("Last User Retrieve");
      m_LastDurationLabel.Text = Program.ResourceManager.GetString("Duration");
      m_LastHistoryRetrieveLabel.Text = Program.ResourceManager.GetString("Last History Retrieve");
      m_CloseButton.Text = Program.ResourceManager.GetString("Close");
    }

    /// <summary>
    /// Refills every value label from the panel's preformatted time strings and treats an empty
    /// string as "never happened". The value labels are overwritten first on each call, so the
    /// fallback branches below run again on every tick.
    /// </summary>
    private void LoadStatistics()
    { 
      // Read once so that all three "ago" texts measure from the same instant.
      DateTime currentTime = DateTime.Now;     
         
      m_LastConnectionValueLabel.Text = ValmemexSession.CurrentPanel.LastConnectedTimeString;                   
      
      m_LastUserRetrieveValueLabel.Text = ValmemexSession.CurrentPanel.LastGetUsersTimeString;
      m_LastHistoryRetrieveValueLabel.Text = ValmemexSession.CurrentPanel.LastGetHistoryTimeString;

      if (m_LastConnectionValueLabel.Text.Length > 0)
      {   
        m_LastConnectionDaysAgoLabel.Text = String.Format(Program.ResourceManager.GetString("ELAPSED_TIME ago"), GetElapsedTimeString(currentTime - ValmemexSession.CurrentPanel.LastConnectedTime));
        // A last disconnect earlier than the last connect means the panel is still connected. For
        // example, connected at 10:00 and disconnected at 09:30 shows "Currently connected", while
        // disconnected at 10:45 shows a duration of 45 minutes.
        if (ValmemexSession.CurrentPanel.LastDisconnectedTime < ValmemexSession.CurrentPanel.LastConnectedTime)
        {
          // Writes the text only when it differs from what is already shown.
          if (m_DurationValueLabel.Text != Program.ResourceManager.GetString("Currently connected"))
          {
            m_DurationValueLabel.Text = Program.ResourceManager.GetString("Currently connected");
          }
        }
        else
        {
          m_DurationValueLabel.Text = GetElapsedTimeString(ValmemexSession.CurrentPanel.LastDisconnectedTime - ValmemexSession.CurrentPanel.LastConnectedTime);
        }
      }
      else
      {
        m_LastConnectionDaysAgoLabel.Text = string.Empty;
        if (m_LastConnectionValueLabel.Text != Program.ResourceManager.GetString("Never connected"))
        {          
          m_LastConnectionValueLabel.Text = Program.ResourceManager.GetString("Never connected");
        }
        if (m_DurationValueLabel.Text != Program.ResourceManager.GetString("Never connected"))
        {
          m_DurationValueLabel.Text = Program.ResourceManager.GetString("Never connected");
        }
      }

      // Same pattern as the connection block, but without a duration line.
      if (m_LastUserRetrieveValueLabel.Text.Length > 0)
      {   
        m_LastUserRetrieveDaysAgoLabel.Text = String.Format(Program.ResourceManager.GetString("ELAPSED_TIME ago"), GetElapsedTimeString(currentTime - ValmemexSession.CurrentPanel.LastGetUsersTime));
      }
      else
      {
        m_LastUserRetrieveDaysAgoLabel.Text = string.Empty;
        if (m_LastUserRetrieveValueLabel.Text != Program.ResourceManager.GetString("Never retrieved users"))
        {          
          m_LastUserRetrieveValueLabel.Text = Program.ResourceManager.GetString("Never retrieved users");
        }
      }

      if (m_LastHistoryRetrieveValueLabel.Text.Length > 0)
      {   
        m_LastHistoryRetrieveDaysAgoLabel.Text = String.Format(Program.ResourceManager.GetString("ELAPSED_TIME ago"), GetElapsedTimeString(currentTime - ValmemexSession.CurrentPanel.LastGetHistoryTime));
      }
      else
      {
        m_LastHistoryRetrieveDaysAgoLabel.Text = string.Empty;
        if (m_LastHistoryRetrieveValueLabel.Text != Program.ResourceManager.GetString("Never retrieved history"))
        {          
          m_LastHistoryRetrieveValueLabel.Text = Program.ResourceManager.GetString("Never retrieved history");
        }
      }
    }

    /// <summary>
    /// Returns the largest nonzero unit, using the TimeSpan components rather than their totals.
    /// For example, 1 day 5 hours gives the single-day text, and 3 hours 20 minutes gives the hours
    /// text with 3. A span shorter than one second, or a negative span, fails every check and falls
    /// through to the fraction text with TotalSeconds.
    /// </summary>
    private string GetElapsedTimeString(TimeSpan timeSpan)
    {
      if (timeSpan.Days > 1)
      {
        return String.Format(Program.ResourceManager.GetString("MULTIPLE days"), timeSpan.Days);
      }
      if (timeSpan.Days > 0)
      {
        return Program.ResourceManager.GetString("1 day");
      }
      if (timeSpan.Hours > 1)
      {
        return String.Format(Program.ResourceManager.GetString("MULTIPLE hours"), timeSpan.Hours);
      }
      if (timeSpan.Hours > 0)
      {
        return Program.ResourceManager.GetString("1 hour");
      }
      if (timeSpan.Minutes > 1)
      {
        return String.Format(Program.ResourceManager.GetString("MULTIPLE minutes"), timeSpan.Minutes);
      }
      if (timeSpan.Minutes > 0)
      {
        return Program.ResourceManager.GetString("1 minute");
      }
      if (timeSpan.Seconds > 1)
      {
        return String.Format(Program.ResourceManager.GetString("MULTIPLE seconds"), timeSpan.Seconds);
      }
      if (timeSpan.Seconds > 0)
      {
        return Program.ResourceManager.GetString("1 second");
      }

      return String.Format(Program.ResourceManager.GetString("FRACTION of second"), timeSpan.TotalSeconds);
    }

    /// <summary>
    /// Fires every 1000 ms while the form exists and recomputes all labels.
    /// </summary>
    private void OnElapsedTimerTick(object sender, EventArgs e)
    {
      LoadStatistics();
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // components holds the timer, so disposing it here stops further ticks.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }



    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.m_LastConnectionLabel = new System.Windows.Forms.Label();
      this.m_LastUserRetrieveLabel = new System.Windows.Forms.Label();
      this.m_MonthCalendar = new System.Windows.Forms.MonthCalendar();
      this.m_LastDurationLabel = new System.Windows.Forms.Label();
      this.m_LastHistoryRetrieveLabel = new System.Windows.Forms.Label();
      this.m_CloseButton = new System.Windows.Forms.Button();
      this.m_LastConnectionDaysAgoLabel = new System.Windows.Forms.Label();
      this.m_LastUserRetrieveDaysAgoLabel = new System.Windows.Forms.Label();
      this.m_LastHistoryRetrieveDaysAgoLabel = new System.Windows.Forms.Label();
      this.m_LastConnectionValueLabel = new System.Windows.Forms.Label();
      this.m_LastUserRetrieveValueLabel = new System.Windows.Forms.Label();
      this.m_LastHistoryRetrieveValueLabel = new System.Windows.Forms.Label();
      this.m_DurationValueLabel = new System.Windows.Forms.Label();
      this.m_ElapsedTimer = new System.Windows.Forms.Timer(this.components);
      this.SuspendLayout();
      // 
      // m_LastConnectionLabel
      // 
      this.m_LastConnectionLabel.AutoSize = true;
      this.m_LastConnectionLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.m_LastConnectionLabel.Location = new System.Drawing.Point(8, 38);
      this.m_LastConnectionLabel.Name = "m_LastConnectionLabel";
      this.m_LastConnectionLabel.Size = new System.Drawing.Size(122, 16);
      this.m_LastConnectionLabel.TabIndex = 4;
      this.m_LastConnectionLabel.Text = "Last Connection:";
      // 
      // m_LastUserRetrieveLabel
      // 
      this.m_LastUserRetrieveLabel.AutoSize = true;
      this.m_LastUserRetrieveLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.m_LastUserRetrieveLabel.Location = new System.Drawing.Point(8, 112);
      this.m_LastUserRetrieveLabel.Name = "m_LastUserRetrieveLabel";
      this.m_LastUserRetrieveLabel.Size = new System.Drawing.Size(141, 16);
      this.m_LastUserRetrieveLabel.TabIndex = 5;
      this.m_LastUserRetrieveLabel.Text = "Last User Retrieve:";
      // 
      // m_MonthCalendar
      // 
      this.m_MonthCalendar.Location = new System.Drawing.Point(458, 38);
      this.m_MonthCalendar.Name = "m_MonthCalendar";
      this.m_MonthCalendar.TabIndex = 6;
      // 
      // m_LastDurationLabel
      // 
      this.m_LastDurationLabel.AutoSize = true;
      this.m_LastDurationLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.m_LastDurationLabel.Location = new System.Drawing.Point(60, 65);
      this.m_LastDurationLabel.Name = "m_LastDurationLabel";
      this.m_LastDurationLabel.Size = new System.Drawing.Size(70, 16);
      this.m_LastDurationLabel.TabIndex = 7;
      this.m_LastDurationLabel.Text = "Duration:";
      // 
      // m_LastHistoryRetrieveLabel
      // 
      this.m_LastHistoryRetrieveLabel.AutoSize = true;
      this.m_LastHistoryRetrieveLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.m_LastHistoryRetrieveLabel.Location = new System.Drawing.Point(8, 157);
      this.m_LastHistoryRetrieveLabel.Name = "m_LastHistoryRetrieveLabel";
      this.m_LastHistoryRetrieveLabel.Size = new System.Drawing.Size(157, 16);
      this.m_LastHistoryRetrieveLabel.TabIndex = 9;
      this.m_LastHistoryRetrieveLabel.Text = "Last History Retrieve:";
      // 
      // m_CloseButton
      // 
      this.m_CloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.m_CloseButton.Location = new System.Drawing.Point(610, 227);
      this.m_CloseButton.Name = "m_CloseButton";
      this.m_CloseButton.Size = new System.Drawing.Size(75, 23);
      this.m_CloseButton.TabIndex = 11;
      this.m_CloseButton.Text = "&Close";
      this.m_CloseButton.UseVisualStyleBackColor = true;
      // 
      // m_LastConnectionDaysAgoLabel
      // 
      this.m_LastConnectionDaysAgoLabel.AutoSize = true;
      this.m_LastConnectionDaysAgoLabel.Location = new System.Drawing.Point(349, 40);
      this.m_LastConnectionDaysAgoLabel.Name = "m_LastConnectionDaysAgoLabel";
      this.m_LastConnectionDaysAgoLabel.Size = new System.Drawing.Size(59, 13);
      this.m_LastConnectionDaysAgoLabel.TabIndex = 16;
      this.m_LastConnectionDaysAgoLabel.Text = "0 days ago";
      // 
      // m_LastUserRetrieveDaysAgoLabel
      // 
      this.m_LastUserRetrieveDaysAgoLabel.AutoSize = true;
      this.m_LastUserRetrieveDaysAgoLabel.Location = new System.Drawing.Point(349, 114);
      this.m_LastUserRetrieveDaysAgoLabel.Name = "m_LastUserRetrieveDaysAgoLabel";
      this.m_LastUserRetrieveDaysAgoLabel.Size = new System.Drawing.Size(59, 13);
      this.m_LastUserRetrieveDaysAgoLabel.TabIndex = 17;
      this.m_LastUserRetrieveDaysAgoLabel.Text = "0 days ago";
      // 
      // m_LastHistoryRetrieveDaysAgoLabel
      // 
      this.m_LastHistoryRetrieveDaysAgoLabel.AutoSize = true;
      this.m_LastHistoryRetrieveDaysAgoLabel.Location = new System.Drawing.Point(349, 159);
      this.m_LastHistoryRetrieveDaysAgoLabel.Name = "m_LastHistoryRetrieveDaysAgoLabel";
      this.m_LastHistoryRetrieveDaysAgoLabel.Size = new System.Drawing.Size(59, 13);
      this.m_LastHistoryRetrieveDaysAgoLabel.TabIndex = 18;
      this.m_LastHistoryRetrieveDaysAgoLabel.Text = "0 days ago";
      // 
      // m_LastConnectionValueLabel
      // 
      this.m_LastConnectionValueLabel.AutoSize = true;
      this.m_LastConnectionValueLabel.Location = new System.Drawing.Point(168, 40);
      this.m_LastConnectionValueLabel.Name = "m_LastConnectionValueLabel";
      this.m_LastConnectionValueLabel.Size = new System.Drawing.Size(144, 13);
      this.m_LastConnectionValueLabel.TabIndex = 20;
      this.m_LastConnectionValueLabel.Text = "[Last Connection Timestamp]";
      // 
      // m_LastUserRetrieveValueLabel
      // 
      this.m_LastUserRetrieveValueLabel.AutoSize = true;
      this.m_LastUserRetrieveValueLabel.Location = new System.Drawing.Point(168, 114);
      this.m_LastUserRetrieveValueLabel.Name = "m_LastUserRetrieveValueLabel";
      this.m_LastUserRetrieveValueLabel.Size = new System.Drawing.Size(155, 13);
      this.m_LastUserRetrieveValueLabel.TabIndex = 21;
      this.m_LastUserRetrieveValueLabel.Text = "[Last User Retrieve Timestamp]";
      // 
      // m_LastHistoryRetrieveValueLabel
      // 
      this.m_LastHistoryRetrieveValueLabel.AutoSize = true;
      this.m_LastHistoryRetrieveValueLabel.Location = new System.Drawing.Point(168, 159);
      this.m_LastHistoryRetrieveValueLabel.Name = "m_LastHistoryRetrieveValueLabel";
      this.m_LastHistoryRetrieveValueLabel.Size = new System.Drawing.Size(165, 13);
      this.m_LastHistoryRetrieveValueLabel.TabIndex = 22;
      this.m_LastHistoryRetrieveValueLabel.Text = "[Last History Retrieve Timestamp]";
      // 
      // m_DurationValueLabel
      // 
      this.m_DurationValueLabel.AutoSize = true;
      this.m_DurationValueLabel.Location = new System.Drawing.Point(168, 67);
      this.m_DurationValueLabel.Name = "m_DurationValueLabel";
      this.m_DurationValueLabel.Size = new System.Drawing.Size(53, 13);
      this.m_DurationValueLabel.TabIndex = 23;
      this.m_DurationValueLabel.Text = "[Duration]";
      // 
      // m_ElapsedTimer
      // 
      this.m_ElapsedTimer.Enabled = true;
      this.m_ElapsedTimer.Interval = 1000;
      this.m_ElapsedTimer.Tick += new System.EventHandler(this.OnElapsedTimerTick);
      // 
      // PanelStatisticsForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.m_CloseButton;
      this.ClientSize = new System.Drawing.Size(694, 274);
      this.Controls.Add(this.m_DurationValueLabel);
      this.Controls.Add(this.m_LastHistoryRetrieveValueLabel);
      this.Controls.Add(this.m_LastUserRetrieveValueLabel);
      this.Controls.Add(this.m_LastConnectionValueLabel);
      this.Controls.Add(this.m_LastHistoryRetrieveDaysAgoLabel);
      this.Controls.Add(this.m_LastUserRetrieveDaysAgoLabel);
      this.Controls.Add(this.m_LastConnectionDaysAgoLabel);
      this.Controls.Add(this.m_CloseButton);
      this.Controls.Add(this.m_LastHistoryRetrieveLabel);
      this.Controls.Add(this.m_LastDurationLabel);
      this.Controls.Add(this.m_MonthCalendar);
      this.Controls.Add(this.m_LastUserRetrieveLabel);
      this.Controls.Add(this.m_LastConnectionLabel);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "PanelStatistics";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Panel Statistics";
      this.ResumeLayout(false);
      this.PerformLayout();

    }
  }
}
