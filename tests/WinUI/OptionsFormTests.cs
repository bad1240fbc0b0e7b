/*
 * Builds the Options form after setting the UI resource manager, then reaches its private members
 * through reflection. It checks that OK starts enabled, and that the connection string the form
 * composes matches the one it holds until the database text box is edited.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Ixdalin.Utilities;
using Ixdalin.VALMEMEX.Win.UI;
using Xunit;

namespace Ixdalin.VALMEMEX.Tests.WinUI
{
    /// <summary>Job 4: the Options page (OptionsForm) on the stored connection setting.</summary>
    [Collection("Program start")]
    public class OptionsFormTests
    {
        /// <summary>
        /// CreateConnectionString and the form's fields are private instance members, so every
        /// reflection lookup here uses these flags.
        /// </summary>
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        [Fact]
        public void OptionsOpensWithOkEnabledAndOnlyAChangedDatabaseFieldIsADatabaseSwitch()
        {
            // Program.ResourceManager is a static property, and it is set here before the form is
            // constructed.
            Program.ResourceManager = new GlobalizedResourceManager("Languages.UI");
            using (var options = new OptionsForm())
            {
                // OK (OnOkButtonAdvClick) switches the database when this string differs from the one held.
                Func<string> composed = () => (string)typeof(OptionsForm).GetMethod("CreateConnectionString", Private).Invoke(options, null);
                string held = (string)typeof(OptionsForm).GetField("m_ConnectionString", Private).GetValue(options);

                Assert.True(((Control)typeof(OptionsForm).GetField("m_OkButtonAdv", Private).GetValue(options)).Enabled);
                // With nothing edited, the composed string equals the held one, so OK would not
                // switch the database.
                Assert.Equal(held, composed());
                ((Control)typeof(OptionsForm).GetField("m_txtDatabase", Private).GetValue(options)).Text = "otherdatabase";
                Assert.NotEqual(held, composed());
            }
        }
    }
}
