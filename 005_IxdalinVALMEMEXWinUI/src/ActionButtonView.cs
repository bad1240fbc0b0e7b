/*
 * Builds a scrollable column of action buttons from a list of resource ids, gives them one shared
 * width, and forwards their clicks through the ActionButtonClick event. CreateButtons replaces
 * every child control and then calls OnResize, which asks RefreshLayout to size the flow layout's
 * bounds from the button count and size. EnableButton moves onto the UI thread when it is called
 * from another thread.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Ixdalin.VALMEMEX.Domain;


namespace Ixdalin.VALMEMEX.Win.UI
{
    public partial class ActionButtonView : IxdalinUserControl
    {               
        public ActionButtonView()
        {
            InitializeComponent();
            // RefreshLayout must run after InitializeComponent, because m_FlowLayout is created
            // there.
            this.RefreshLayout();
        }

        public delegate void ActionButtonClickHandler(object sender, EventArgs e );
        
        /// <summary>
        /// An event to indicate the an action button has been
        /// click.
        /// </summary>
        public event ActionButtonClickHandler ActionButtonClick;

        private delegate void EnableButtonHandler(Button btn, bool bEnable);

        public void CreateButtons(List<string> buttons, string siid, bool bEnabled)
        {
            List<Button> created = new List<Button>();
            // The width starts at 75 and grows to fit the widest text. A text 100 px wide gives
            // 100/2+50 = 100, which replaces 75; a text 40 px wide gives 70 and leaves 75.
            int distanceX = 75;
            int distanceY = 0;

            foreach (var buttonId in buttons)
            {
                Button actionButton = new Button();
                actionButton.Name = buttonId;
                actionButton.Text = Program.ResourceManager.GetString(buttonId);
                // Tag carries siid so that a click handler can read it back from sender.
                actionButton.Tag = siid;
                actionButton.Location = new Point(0, distanceY * 40);
                actionButton.Click += this.OnButtonClick;
                actionButton.Enabled = bEnabled;

                // This id is always disabled, whatever bEnabled says.
                if (buttonId == "Unavailable CALDELIO")
                {
                    actionButton.Enabled = false;
                }

                int textWidth = TextRenderer.MeasureText(actionButton.Text, actionButton.Font).Width/2 + 50;

                if (textWidth > distanceX)
                {
                    distanceX = textWidth;
                }

                created.Add(actionButton);
                distanceY++;
            }

            foreach (Button actionButton in created)
            {
                actionButton.Size = new Size(distanceX, 40);
            }

            // The old controls are copied before Clear so they can still be unhooked and disposed
            // after removal.
            Control[] oldControls = base.Controls.Cast<Control>().ToArray();
            base.Controls.Clear();
            foreach (Control oldControl in oldControls)
            {
                oldControl.Click -= this.OnButtonClick;
                oldControl.Dispose();
            }
            base.Controls.AddRange(created.ToArray());
            // Calling OnResize recomputes the layout for the new buttons even though the control's
            // size has not changed.
            this.OnResize(new EventArgs());
        }

        public void EnableButtons(bool bEnable)
        {
           
            // Any exception thrown during the loop is caught and discarded, so the caller gets no
            // sign of failure.
            try
            {
                lock (base.Controls)
                {
                    foreach (Control control in base.Controls)
                    {
                        if (control is Button)
                        {
                            this.EnableButton(control as Button, bEnable);
                        }
                    }
                }
            }
            catch
            {

            }
        }

        public void EnableButton(Button btn, bool bEnable)
        {
            if (this.InvokeRequired)
            {
                // Invoke blocks until the UI thread has run EnableButton again, and only then does
                // this call return.
                this.Invoke(new EnableButtonHandler(this.EnableButton), new object[]
                {
                    btn,
                    bEnable
                });
                return;
            }
            btn.Enabled = bEnable;
        }


        private void OnButtonClick(object sender, EventArgs e)
        {
            if (null != this.ActionButtonClick)
            {
                // sender is the clicked Button, whose Name is its resource id and whose Tag is its
                // siid.
                this.ActionButtonClick.Invoke(sender, e);
            }
        }

        protected override void OnResize(EventArgs e)
        {
            RefreshLayout();
            base.OnResize(e);
        }


        private void RefreshLayout()
        {
            Rectangle bounds = this.DisplayRectangle;

            bounds.Height = DetermineLayoutHeight(); 

            m_FlowLayout.CustomLayoutBounds = bounds; 
            m_FlowLayout.LayoutContainer();

        }

        private int DetermineLayoutHeight()
        {
            // Gaps are sized from the first control only, which works because CreateButtons gives
            // every button the same size. With no controls, only VGap and HGap remain.
            int itemVerticalGap = this.m_FlowLayout.VGap + ((base.Controls.Count > 0) ? base.Controls[0].Height : 0);            
            int itemHorizallGap = this.m_FlowLayout.HGap + ((base.Controls.Count > 0) ? base.Controls[0].Width : 0);

            int itemsPerRow = (this.Width - SystemInformation.VerticalScrollBarWidth) / itemHorizallGap;
            int height = itemVerticalGap * base.Controls.Count;

            // Example: with an item height of 45, three buttons give 135. At 2 per row, rows = 67,
            // totalRows = ceil(67/45) = 2, and height = 90. When no item fits in a row, the height
            // stays one item per button.
            if (itemsPerRow > 0)
            {
                int rows = height / itemsPerRow;
                int totalRows = (int)Math.Ceiling((double)rows / (double)itemVerticalGap);

                height = itemVerticalGap * totalRows;
            }

            return height;
        }


    }
}
