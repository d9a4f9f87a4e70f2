/*
 * Draws one thick straight line across a user control to show a connection in a chosen direction,
 * using ForeColor as the line color and LineWidth as the pen width. The Paint handler hooked up in
 * InitializeComponent clears the control to BackColor. It then draws a vertical, horizontal or
 * corner-to-corner line depending on DirectionToDraw, and None leaves the control blank. Opposite
 * directions such as Up and Down, or UpLeft and DownRight, produce the same line.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace OptoSwitchGUI.GUI
{
    public partial class DrawnConnectionControl : UserControl
    {
        public enum Direction
        {
            None,
            Up,
            Down,
            Left,
            Right,
            UpLeft,
            UpRight,
            DownLeft,
            DownRight
        }

        public Direction DirectionToDraw { get; set; }
        /// <summary>
        /// Pen width in pixels for every direction. It is read only while painting, so a change
        /// shows after the control is next repainted.
        /// </summary>
        public int LineWidth { get; set; } = 10;

        public DrawnConnectionControl()
        {
            InitializeComponent();
        }

        private void DrawnConnectionControl_Load(object sender, EventArgs e)
        {

        }

        private void DrawnConnectionControl_Paint(object sender, PaintEventArgs e)
        {
            Graphics gr = e.Graphics;
            // Clearing before the None check means switching to None leaves an empty control
            // instead of the previous line.
            gr.Clear(BackColor);

            if (DirectionToDraw == Direction.None)
            {
                return;
            }

            float linewidth1 = LineWidth;
            float linewidth1_1 = LineWidth;
            float linewidth2 = LineWidth;

            float width = Width;
            float height = Height;

            Color LineColor = ForeColor;

            Pen pen = null;

            switch (DirectionToDraw)
            {
                case Direction.None:
                    return;

                case Direction.Up:
                    pen = new Pen(LineColor, linewidth2);
                    gr.DrawLine(pen, width / 2, 0, width / 2, height);
                    break;

                case Direction.Down:
                    pen = new Pen(LineColor, linewidth2);
                    gr.DrawLine(pen, width / 2, 0, width / 2, height);
                    break;

                case Direction.Left:
                    pen = new Pen(LineColor, linewidth1);
                    gr.DrawLine(pen, 0, height / 2, width, height / 2);
                    break;

                case Direction.Right:
                    pen = new Pen(LineColor, linewidth1);
                    gr.DrawLine(pen, 0, height / 2, width, height / 2);
                    break;

                case Direction.UpLeft:
                    pen = new Pen(LineColor, linewidth1_1);
                    // Diagonals run past both corners by the line width, so the flat pen ends fall
                    // outside the control and the visible stroke fully covers the corners. For a
                    // 40 by 40 control with width 10, this line goes from (50,50) to (-10,-10).
                    gr.DrawLine(pen, width + linewidth1_1, height + linewidth1_1, -linewidth1_1, -linewidth1_1);
                    break;

                case Direction.UpRight:
                    pen = new Pen(LineColor, linewidth1_1);
                    gr.DrawLine(pen, -linewidth1_1, height + linewidth1_1, width + linewidth1_1, -linewidth1_1);
                    break;

                case Direction.DownRight:
                    pen = new Pen(LineColor, linewidth1_1);
                    gr.DrawLine(pen, width + linewidth1_1, height + linewidth1_1, -linewidth1_1, -linewidth1_1);
                    break;

                case Direction.DownLeft:
                    pen = new Pen(LineColor, linewidth1_1);
                    gr.DrawLine(pen, -linewidth1_1, height + linewidth1_1, width + linewidth1_1, -linewidth1_1);
                    break;
            }
            // The pen stays null only when DirectionToDraw matches no case, and the null check
            // skips disposal then.
            pen?.Dispose();
        }
    }
}
