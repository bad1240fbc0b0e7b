/*
 * Shows a day model's name and three time intervals in a DayModelControl and writes edits made in
 * that control back onto the loaded model. LoadDayModel keeps the model and pushes its intervals
 * into the control, or three empty intervals when given null. The TimeIntervalsChanged handler
 * wired in the constructor copies the control's list into the model's first, second and third
 * intervals, marks the model dirty and raises DayModelChanged. OnResize keeps the control centred
 * horizontally.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Ixdalin.VALMEMEX.Domain;

namespace Ixdalin.VALMEMEX.Win.UI
{
    public partial class DayModelView : IxdalinUserControl
    {
        #region Delegates
        public delegate void DayModelChangedHandler(object sender, DayModel e);
        #endregion

        #region Events
        public event DayModelChangedHandler DayModelChanged;
        #endregion

        #region Fields
        /// <summary>
        /// The object edited in place by OnTimeIntervalsChanged, so holders of the same reference
        /// see the changes.
        /// </summary>
        private DayModel m_DayModel;
        #endregion

        #region Public Properties
        [System.ComponentModel.DefaultValue(true)]
        public bool AllowUserInteraction
        {
            get { return m_DayModelControl.AllowUserInteraction; }
            set { m_DayModelControl.AllowUserInteraction = value; }
        }
        #endregion

        #region Constructor
        public DayModelView()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates m_DayModelControl.
            m_DayModelControl.TimeIntervalsChanged += new DayModelControl.TimeIntervalsChangedHandler(OnTimeIntervalsChanged);
        }
        #endregion

        #region Methods
        public void LoadDayModel(DayModel dayModel)
        {
            m_DayModel = dayModel;

            if (dayModel != null)
            {
                m_DayModelNameLabel.Text = dayModel.Name;
                m_DayModelControl.SetTimeIntervals(dayModel.FirstInterval, dayModel.SecondInterval,
                    dayModel.ThirdInterval);
            }
            else
            {
                // With null, the label and intervals are blanked so nothing of the previous model
                // stays shown, and m_DayModel stays null so later edits are ignored.
                m_DayModelNameLabel.Text = string.Empty;
                m_DayModelControl.SetTimeIntervals(new TimeInterval(), new TimeInterval(), new TimeInterval());
            }
        }

        private void OnResize(object sender, System.EventArgs e)
        {
            // For example, a 700-wide view and 560-wide control give (700 - 560) / 2 = 70; a
            // 500-wide view gives -30, clamped to 0.
            int newLeft = (Width - m_DayModelControl.Width) / 2;
            if (newLeft < 0)
            {
                newLeft = 0;
            }
            // Only the horizontal position changes.
            int newTop = m_DayModelControl.Top;
            m_DayModelControl.Location = new System.Drawing.Point(newLeft, newTop);
        }

        private void OnTimeIntervalsChanged(object sender, List<TimeInterval> timeIntervals)
        {
            if (m_DayModel != null)
            {
                // The list may hold fewer than three entries: with one entry the first interval is
                // copied and the second and third are cleared; entries past the third are ignored.
                if (timeIntervals.Count > 0)
                {
                    m_DayModel.FirstInterval.StartTime = timeIntervals[0].StartTime;
                    m_DayModel.FirstInterval.StopTime = timeIntervals[0].StopTime;
                }
                else
                {
                    m_DayModel.FirstInterval.Clear();
                }

                if (timeIntervals.Count > 1)
                {
                    m_DayModel.SecondInterval.StartTime = timeIntervals[1].StartTime;
                    m_DayModel.SecondInterval.StopTime = timeIntervals[1].StopTime;
                }
                else
                {
                    m_DayModel.SecondInterval.Clear();
                }

                if (timeIntervals.Count > 2)
                {
                    m_DayModel.ThirdInterval.StartTime = timeIntervals[2].StartTime;
                    m_DayModel.ThirdInterval.StopTime = timeIntervals[2].StopTime;
                }
                else
                {
                    m_DayModel.ThirdInterval.Clear();
                }

                // Runs after all three intervals are updated, so handlers receive the complete
                // model.
                m_DayModel.SetUserDatabaseObjectsDirty();
                if (DayModelChanged != null)
                {
                    DayModelChanged(this, m_DayModel);
                }
            }
        }
        #endregion
    }
}
