using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DrawingControlFinal
{
    /// <summary>
    /// A drawing area of a DataWindow: the user draws freehand lines with the left mouse button
    /// over the background image; the controls placed on it are part of the drawing.
    /// </summary>
    public class DrawingToolControl : UserControl
    {
        private readonly List<List<Point>> mStrokes = new List<List<Point>>();
        private List<Point> mCurrentStroke;

        /// <summary>
        /// An empty drawing area.
        /// </summary>
        public DrawingToolControl()
        {
            DoubleBuffered = true;
            BackColor = Color.White;
            ForeColor = Color.Black;
        }

        /// <summary>
        /// Starts a line.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left)
            {
                mCurrentStroke = new List<Point> { e.Location };
                mStrokes.Add(mCurrentStroke);
            }
        }

        /// <summary>
        /// Extends the line being drawn.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (mCurrentStroke != null && e.Button == MouseButtons.Left)
            {
                mCurrentStroke.Add(e.Location);
                Invalidate();
            }
        }

        /// <summary>
        /// Ends the line.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            mCurrentStroke = null;
        }

        /// <summary>
        /// Paints the lines.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            using (Pen pen = new Pen(ForeColor, 2f))
            {
                foreach (List<Point> stroke in mStrokes)
                {
                    if (stroke.Count > 1)
                    {
                        e.Graphics.DrawLines(pen, stroke.ToArray());
                    }
                }
            }
        }
    }
}
