/*
 * Provides a modal single-line text prompt. The static Show creates the box, fills in its title,
 * prompt and initial value, and shows it modally over the owner. The entered text is copied back
 * to the caller only when the result is OK. Enter and Escape map to OK and Cancel through the
 * form's accept and cancel buttons.
 */
using System.Windows.Forms;

namespace Ixdalin.VALMEMEX.Win.UI
{
    public partial class InputBox
        : Domain.IxdalinForm
    {
        #region Public Properties
        /// <summary>
        /// Maps directly to the form caption.
        /// </summary>
        public string Title
        {
            get
            {
                return Text;
            }
            set
            {
                Text = value;
            }
        }

        public string Prompt
        {
            get
            {
                return m_PromptLabel.Text;
            }
            set
            {
                m_PromptLabel.Text = value;
            }
        }

        public string Value
        {
            get
            {
                return m_InputTextBox.Text;
            }
            set
            {
                m_InputTextBox.Text = value;
            }
        }

        /// <summary>
        /// Passes straight through to the text box's limit; Show leaves it at the text box default.
        /// </summary>
        public int MaxLength
        {
            get
            {
                return m_InputTextBox.MaxLength;
            }
            set
            {
                m_InputTextBox.MaxLength = value;
            }
        }
        #endregion

        #region Construction
        public InputBox()
        {
            InitializeComponent();
            Localize();

            m_InputTextBox.SelectAll();
        }

        private void Localize()
        {
            m_OkButton.Text = Program.ResourceManager.GetString("OK");
            m_CancelButton.Text = Program.ResourceManager.GetString("Cancel");
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// The ref value is overwritten only on OK. For any other result the caller's string is
        /// left as it was.
        /// </summary>
        public static DialogResult Show(System.Windows.Forms.IWin32Window owner,
            string title,
            string prompt,
            ref string value)
        {
            InputBox box = new InputBox();
            box.Title = title;
            box.Prompt = prompt;
            box.Value = value;
            // Blocks until the OK or Cancel button, Enter or Escape closes the dialog.
            DialogResult result = box.ShowDialog(owner);
            if (result == DialogResult.OK)
            {
                value = box.Value;
            }

            return result;
        }
        #endregion
    }
}
