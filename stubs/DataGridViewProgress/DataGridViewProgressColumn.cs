// Stand-in for DataGridViewProgress.DataGridViewProgressColumn (progress-bar column library, not served):
// a column whose cells draw their value 0..100 as a bar in ProgressBarColor with the percentage on top.
namespace DataGridViewProgress
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public class DataGridViewProgressColumn : DataGridViewColumn
    {
        public DataGridViewProgressColumn()
            : base(new DataGridViewProgressCell())
        {
        }

        public Color ProgressBarColor { get; set; } = Color.LightSteelBlue;
    }

    public class DataGridViewProgressCell : DataGridViewTextBoxCell
    {
        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            // Background and border as usual, then the bar and the percentage instead of the text.
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts & ~(DataGridViewPaintParts.ContentForeground | DataGridViewPaintParts.ErrorIcon));
            if (value == null || value == DBNull.Value)
                return;

            double percent = Math.Max(0.0, Math.Min(100.0, Convert.ToDouble(value)));
            Color barColor = ((DataGridViewProgressColumn)OwningColumn).ProgressBarColor;
            Rectangle bar = new Rectangle(cellBounds.X + 2, cellBounds.Y + 2, (int)((cellBounds.Width - 4) * percent / 100.0), cellBounds.Height - 4);
            using (Brush brush = new SolidBrush(barColor))
            {
                graphics.FillRectangle(brush, bar);
            }
            TextRenderer.DrawText(graphics, ((int)Math.Round(percent)).ToString() + "%", cellStyle.Font, cellBounds, cellStyle.ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }
}
