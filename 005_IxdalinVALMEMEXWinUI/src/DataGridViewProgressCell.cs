/*
 * Draws an integer percentage in a grid cell as a green bar with a black outline and the value as
 * text, such as "42%". A bar is drawn only for int values; any other value falls back to the
 * standard text-cell painting.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Ixdalin.VALMEMEX.Win.UI
{
    public class DataGridViewProgressCell : DataGridViewTextBoxCell
    {
        private const int BORDER_WIDTH = 2;
        private const int MARGIN_WIDTH = 4;

        public DataGridViewProgressCell() : base()
        {
            // Paint draws the bar for int values only; any other value is painted as plain text.
            this.ValueType = typeof(int);
        }

        protected override void Paint(Graphics g,
            Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
            DataGridViewElementStates cellState, object value,
            object formattedValue, string errorText,
            DataGridViewCellStyle cellStyle,
            DataGridViewAdvancedBorderStyle advancedBorderStyle,
            DataGridViewPaintParts paintParts)
        {
            if (!(value is int))
            {
                base.Paint(g, clipBounds, cellBounds, rowIndex,
                  cellState, value, formattedValue,
                  errorText, cellStyle, advancedBorderStyle, paintParts);
                return;
            }
            int intValue = (int)value;
            // The value is read as a percent of the cell width, for example 50 in a 200-pixel cell
            // gives (int)(0.5 * 200 - 4) = 96 pixels of bar.
            double percent = intValue / 100.0;
            string text = string.Format("{0}%", intValue);
            int BOX_X = cellBounds.X + BORDER_WIDTH;
            int BOX_Y = cellBounds.Y + BORDER_WIDTH + 2;
            int BOX_WIDTH = (int)(percent * cellBounds.Width - 2 * BORDER_WIDTH);
            // Small values would otherwise give a negative width, since the border allowance is
            // subtracted after scaling.
            if (BOX_WIDTH < 0)
            {
                BOX_WIDTH = 0;
            }
            int BOX_HEIGHT = cellBounds.Height - 2 * BORDER_WIDTH - 4;
            int TEXT_X = cellBounds.X + BORDER_WIDTH + MARGIN_WIDTH;
            int TEXT_Y = cellBounds.Y + (cellBounds.Height - cellStyle.Font.Height) / 2;
            int TEXT_WIDTH = TextRenderer.MeasureText(text, cellStyle.Font).Width;
            
            // Background and borders are painted without the content foreground, so the default
            // text does not clash with the custom text drawn below.
            base.Paint(g, clipBounds, cellBounds, rowIndex,
              cellState, value, formattedValue,
              errorText, cellStyle, advancedBorderStyle,
              paintParts & ~DataGridViewPaintParts.ContentForeground);    // Paint borders etc

            #region Draw the content
            // A zero or negative percent draws no bar, only the text.
            if (percent > 0f)
            {
                Pen p = new Pen(Color.Black, 1);
                //border around box
                g.DrawLine(p, BOX_X, BOX_Y, BOX_X + BOX_WIDTH, BOX_Y); //top
                g.DrawLine(p, BOX_X, BOX_Y, BOX_X, BOX_Y + BOX_HEIGHT);   //left
                g.DrawLine(p, BOX_X, BOX_Y + BOX_HEIGHT, BOX_X + BOX_WIDTH, BOX_Y + BOX_HEIGHT);  //bot

                // The right edge is skipped when it would fall inside the horizontal span of the
                // text.
                if (BOX_X + BOX_WIDTH < TEXT_X || BOX_X + BOX_WIDTH > TEXT_X + TEXT_WIDTH)
                {
                    g.DrawLine(p, BOX_X + BOX_WIDTH, BOX_Y, BOX_X + BOX_WIDTH, BOX_Y + BOX_HEIGHT);  //right
                }

                // Fill box
                g.FillRectangle(new SolidBrush(Color.LightGreen), BOX_X, BOX_Y, BOX_WIDTH, BOX_HEIGHT);
            }

            // The text is drawn last so that it stays on top of the bar.
            g.DrawString(text, cellStyle.Font, new SolidBrush(cellStyle.ForeColor), TEXT_X, TEXT_Y);
            #endregion
        }
    }
}
