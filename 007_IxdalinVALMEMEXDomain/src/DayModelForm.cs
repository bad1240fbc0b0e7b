/*
 * Dialog that edits three day model time intervals on a private working copy. Setting
 * TimeIntervals copies the caller's three entries into new TimeInterval objects and loads them
 * into the DayModelControl. The control's TimeIntervalsChanged event then writes edits back into
 * that copy. Clicking OK validates the copy through DayModel.ValidateIntervals and closes with
 * DialogResult.OK only if no exception is thrown; otherwise it shows a localized error and keeps
 * the dialog open.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Ixdalin.Utilities;

namespace Ixdalin.VALMEMEX.Domain
{
    public partial class DayModelForm : IxdalinForm
    {
        List<TimeInterval> m_TimeIntervals = new List<TimeInterval>();

        /// <summary>
        /// DayModelForm constructor
        /// </summary>
        public DayModelForm()
        {
            // InitializeComponent must run first, because Localize and the event hookup below use
            // controls it creates; Localize then replaces the designer's English texts with
            // resource strings.
            InitializeComponent();
            Localize();

            m_DayModelControl.TimeIntervalsChanged +=
                new DayModelControl.TimeIntervalsChangedHandler(OnTimeIntervalsChanged);
        }

        /// <summary>
        /// Localize this dialog
        /// </summary>
        void Localize()
        {
            Text = GlobalizedResourceManager.GetString("DayModelFormTitle");
            m_InstructionLabel.Text = GlobalizedResourceManager.GetString("IntervalInstructionLabelText");
            m_OkButton.Text = GlobalizedResourceManager.GetString("OkButtonText");
            m_CancelButton.Text = GlobalizedResourceManager.GetString("CancelButtonText");
        }

        /// <summary>
        /// Setter and getter for the time intevals
        /// </summary>
        public List<TimeInterval> TimeIntervals
        {
            get { return m_TimeIntervals; }
            set 
            {
                // A null list, or one with any count other than three, is ignored and leaves the
                // working copy as it was. That copy starts empty until the control's first change
                // event pads it to three.
                if (value != null && value.Count == 3)
                {
                    m_TimeIntervals.Clear();
                    m_TimeIntervals.Add(new TimeInterval(value[0].StartTime, value[0].StopTime));
                    m_TimeIntervals.Add(new TimeInterval(value[1].StartTime, value[1].StopTime));
                    m_TimeIntervals.Add(new TimeInterval(value[2].StartTime, value[2].StopTime));
                    m_DayModelControl.SetTimeIntervals(m_TimeIntervals[0],m_TimeIntervals[1],m_TimeIntervals[2]);
                }
            }
        }

        /// <summary>
        /// Process the Ok button click
        /// </summary>
        private void OnOkButtonClick(object sender, EventArgs e)
        {
            try
            {
                // A new list is passed, so the validator works on a separate list object, though
                // it still holds the same TimeInterval entries as the working copy.
                DayModel.ValidateIntervals(new List<TimeInterval>(TimeIntervals));
                // Setting DialogResult to OK is what makes ShowDialog in DayModelEditor report OK,
                // so the editor adopts the edited list.
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (InvalidTimeIntervalException invTimeEx)
            {
                ShowMessageBox(
                    string.Format(GlobalizedResourceManager.GetString("InvalidTimeIntervalException STARTTIME ENDTIME"),
                    invTimeEx.StartTime, invTimeEx.EndTime),
                    GlobalizedResourceManager.GetString("ErrorOccuredCaption"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error,
                    MessageBoxDefaultButton.Button1);
            }
            catch (TimeIntervalsOverlapException invTimeEx)
            {
                ShowMessageBox(
                    string.Format(GlobalizedResourceManager.GetString("TimeIntervalsOverlapException PREVIOUSENDTIME CURRENTSTARTTIME"),
                    invTimeEx.PreviousTimeIntervalEndTime, invTimeEx.CurrentTimeIntervalStartTime),
                    GlobalizedResourceManager.GetString("ErrorOccuredCaption"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error,
                    MessageBoxDefaultButton.Button1);
            }
            catch
            {
                // Only the two interval exceptions are handled here; any other exception
                // propagates out of the click handler.
                throw;
            }
        }

        /// <summary>
        /// Fills the working copy with three entries when the TimeIntervals setter has not added
        /// them. Slots beyond the count the control reports are cleared, so two reported intervals
        /// leave the third slot unset.
        /// </summary>
        private void OnTimeIntervalsChanged(Object sender, List<TimeInterval> timeIntervals)
        {
            while (m_TimeIntervals.Count < 3)
            {
                m_TimeIntervals.Add(new TimeInterval());
            }

            if (timeIntervals.Count > 0)
            {
                // Entries are updated in place rather than replaced, so the working copy keeps the
                // same three objects; reported entries past the third are ignored.
                m_TimeIntervals[0].StartTime = timeIntervals[0].StartTime;
                m_TimeIntervals[0].StopTime = timeIntervals[0].StopTime;
            }
            else
            {
                m_TimeIntervals[0].Clear();
            }

            if (timeIntervals.Count > 1)
            {
                m_TimeIntervals[1].StartTime = timeIntervals[1].StartTime;
                m_TimeIntervals[1].StopTime = timeIntervals[1].StopTime;
            }
            else
            {
                m_TimeIntervals[1].Clear();
            }

            if (timeIntervals.Count > 2)
            {
                m_TimeIntervals[2].StartTime = timeIntervals[2].StartTime;
                m_TimeIntervals[2].StopTime = timeIntervals[2].StopTime;
            }
            else
            {
                m_TimeIntervals[2].Clear();
            }
        }
    }
}
