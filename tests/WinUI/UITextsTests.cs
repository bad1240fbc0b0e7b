/*
 * Checks UI texts looked up from the Languages.UI resources on three screens: the panel statistics
 * form, the domain MessageBox and the actions pane. The tests build the screens directly and read
 * their private labels and controls through reflection. The statistics test sets the static
 * ValmemexSession.CurrentPanel. The "Current panel" collection keeps the classes in it from
 * running at the same time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Ixdalin.Utilities;
using Ixdalin.VALMEMEX.Domain;
using Ixdalin.VALMEMEX.Win.UI;
using Xunit;

namespace Ixdalin.VALMEMEX.Tests.WinUI
{
    /// <summary>The UI texts looked up by key (Languages/UI.resx) on the screens that format them or name buttons by them.</summary>
    [Collection("Current panel")]
    public class UITextsTests
    {
        /// <summary>
        /// Reads a private Label field by name from the form's concrete type. It fails if the field
        /// is missing or is not a Label.
        /// </summary>
        private static string LabelText(Form form, string field)
        {
            return ((Label)form.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).Text;
        }

        /// <summary>Review › Statistics of a panel with stored timestamps: the elapsed times and distinct row labels.</summary>
        [Fact]
        public void StatisticsShowTheElapsedTimes()
        {
            Program.ResourceManager = new Ixdalin.Utilities.GlobalizedResourceManager("Languages.UI");
            ValmemexSession.CurrentPanel = MapSecurityPanelFactory.MakePanel(MapSecurityPanelFactory.PanelType.PanelOnly, "Untitled",
                new PanelCreationInfo(ApplicationDetails.ProductVersion, "1"));
            // The time is read once, so every timestamp is an exact offset from the same moment.
            DateTime now = DateTime.Now;
            ValmemexSession.CurrentPanel.LastConnectedTime = now - new TimeSpan(3, 2, 0, 0);
            ValmemexSession.CurrentPanel.LastDisconnectedTime = now - new TimeSpan(3, 0, 0, 0);
            ValmemexSession.CurrentPanel.LastGetUsersTime = now - new TimeSpan(5, 10, 0);
            ValmemexSession.CurrentPanel.LastGetHistoryTime = now - new TimeSpan(0, 45, 30);

            using (var form = new PanelStatisticsForm())
            {
                Assert.Equal("3 days ago", LabelText(form, "m_LastConnectionDaysAgoLabel"));
                // Connected 3 days 2 hours ago and disconnected 3 days ago: the 2-hour gap is the
                // duration shown.
                Assert.Equal("2 hours", LabelText(form, "m_DurationValueLabel"));
                // 5 h 10 min shows as "5 hours ago" and 45 min 30 s as "45 minutes ago", so only
                // the whole leading unit appears.
                Assert.Equal("5 hours ago", LabelText(form, "m_LastUserRetrieveDaysAgoLabel"));
                Assert.Equal("45 minutes ago", LabelText(form, "m_LastHistoryRetrieveDaysAgoLabel"));
                var labels = new[] { "m_LastConnectionLabel", "m_LastUserRetrieveLabel", "m_LastHistoryRetrieveLabel" }
                    .Select(field => LabelText(form, field)).ToList();
                // The three row captions must all differ, so no two rows show the same resource
                // text.
                Assert.Equal(3, labels.Distinct().Count());
            }
        }

        /// <summary>A message box shows braces and the bold status of the sync message as written, and focuses the default button.</summary>
        [Fact]
        public void MessageBoxShowsBracesAndFocusesTheDefaultButton()
        {
            using (var box = new Ixdalin.VALMEMEX.Domain.MessageBox())
            {
                Control focused = null;
                // The handler records the focused control and closes the box once it is shown, so
                // the test never waits on a user.
                box.Shown += (sender, e) => { focused = box.ActiveControl; box.Close(); };
                box.Show(null, "Users: {\b In sync}, {0}", "Caption", MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button2);
                var text = (RichTextBox)box.GetType().GetField("m_RichTextBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                // "{0}" stays in the shown text as written, so the message is not passed through
                // string.Format.
                Assert.Equal("Users: In sync, {0}", text.Text.TrimEnd());
                // Button2 of a YesNo box is No, so No must have focus when the box appears.
                Assert.Equal("No", focused.Text);
            }
        }

        /// <summary>The Actions pane (ActionButtonView) names each diagnostic action's button.</summary>
        [Fact]
        public void ActionsPaneButtonsHaveTheirNames()
        {
            Program.ResourceManager = new Ixdalin.Utilities.GlobalizedResourceManager("Languages.UI");
            var actions = new List<string> { "Block", "Unblock", "Bypass", "Unbypass", "Arm", "Disarm", "Turn On", "Turn Off",
                "ClearAllAreas", "Stop", "Cancel CALDELIO", "Unavailable CALDELIO" };
            // Every member of the CaldelioDiagnosticFunctionID enum is added with the
            // "CaldelioDiagnosticFunctionID." prefix, so each member's button text is checked.
            actions.AddRange(Enum.GetNames(typeof(Ixdalin.MAP.Communication.Common.CaldelioDiagnosticFunctionID))
                .Select(name => "CaldelioDiagnosticFunctionID." + name));

            using (var view = new ActionButtonView())
            {
                // The indexing below relies on one button per action, in the same order as the
                // list.
                view.CreateButtons(actions, "1.1.Area.1", true);
                List<string> texts = view.Controls.OfType<Button>().Select(button => button.Text).ToList();
                Assert.Equal(actions.Count, texts.Count);
                Assert.All(texts, text => Assert.False(string.IsNullOrEmpty(text)));
                // The distinct count equals the full count only if no two actions got the same
                // text.
                Assert.Equal(texts.Count, texts.Distinct().Count());
                Assert.Equal("Arm", texts[actions.IndexOf("Arm")]);
            }
        }
    }
}
