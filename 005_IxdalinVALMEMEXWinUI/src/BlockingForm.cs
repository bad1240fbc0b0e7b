using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using log4net;
using Ixdalin.VALMEMEX.Domain;

namespace Ixdalin.VALMEMEX.Win.UI
{
  /// <summary>
  /// A generic "Please wait" prompt, but with a callback supplied once per timer interval.
  /// This allows us to put something on the screen while "Doing stuff" in the background.
  /// </summary>
  public class BlockingForm : IxdalinForm
  {
    #region Events

    /// <summary>
    /// Signature of the callback events handled by BlockingForm
    /// </summary>
    public delegate void CallbackHandler(object sender, EventArgs e);

    /// <summary>
    /// Fires for every timer interval while this form is active
    /// </summary>
    public event CallbackHandler Callback;

    #endregion

    #region Properties

    /// <summary>
    /// Gets or sets the prompt to be displayed while this dialog is blocking
    /// </summary>
    public String Prompt
    {
      get { return m_InfoLabel.Text; }
      set { m_InfoLabel.Text = value; }
    }

    /// <summary>
    /// Gets or sets the number of milliseconds between calls to the callback handler
    /// </summary>
    public int TimerInterval
    {
      get { return m_Timer.Interval; }
      set { m_Timer.Interval = value; }
    }

    /// <summary>
    /// Gets the time since the form came up (the timer's start)
    /// </summary>
    public TimeSpan Elapsed
    {
      get { return DateTime.Now - m_LoadTime; }
    }

    private DateTime m_LoadTime;

    #endregion

    #region Constructors

    /// <summary>
    /// No-parms default constructor
    /// </summary>
    public BlockingForm()
    {
      InitializeComponent();
    }

    #endregion

    #region Overridden methods

    /// <summary>
    /// Now that we are up and running, turn on the timer.
    /// </summary>
    /// <param name="e"></param>
    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);
      // The timer starts only after the form has loaded, so the first callback never fires before
      // the form is on screen.
      m_LoadTime = DateTime.Now;
      m_Timer.Enabled = true;
    }

    #endregion

    #region Event handlers

    /// <summary>
    /// Routes timer ticks to the client callback method
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnTimerTick(object sender, EventArgs e)
    {
      // Ticks run on the UI thread, so a slow handler blocks painting of the prompt; with no
      // subscriber a tick does nothing.
      if (Callback != null)
      {
        // The sender is the form, so handlers can close it or change Prompt when their work is
        // done.
        Callback(this, new EventArgs());
      }
    }

    #endregion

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
      this.components = new System.ComponentModel.Container();
      this.m_InfoLabel = new System.Windows.Forms.Label();
      this.m_Timer = new System.Windows.Forms.Timer(this.components);
      this.SuspendLayout();
      // 
      // m_InfoLabel
      // 
      this.m_InfoLabel.BackColor = System.Drawing.SystemColors.Info;
      this.m_InfoLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.m_InfoLabel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_InfoLabel.Location = new System.Drawing.Point(0, 0);
      this.m_InfoLabel.Name = "m_InfoLabel";
      this.m_InfoLabel.Size = new System.Drawing.Size(494, 44);
      this.m_InfoLabel.TabIndex = 0;
      this.m_InfoLabel.Text = "[Please Wait ...]";
      this.m_InfoLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.m_InfoLabel.UseWaitCursor = true;
      // 
      // m_Timer
      // 
      this.m_Timer.Tick += new System.EventHandler(this.OnTimerTick);
      // 
      // BlockingForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(494, 44);
      this.ControlBox = false;
      this.Controls.Add(this.m_InfoLabel);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "BlockingForm";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.UseWaitCursor = true;
      this.ResumeLayout(false);

    }
    private System.Windows.Forms.Label m_InfoLabel;
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Timer m_Timer;
    #endregion


  }
}
