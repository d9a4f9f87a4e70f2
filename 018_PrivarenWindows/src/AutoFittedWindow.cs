/*
 * Keeps a borderless window sized to its content. After each layout pass in the normal state, it
 * copies the inner grid's measured size onto the window, moves the window so the change is split
 * evenly on both sides, and pushes it back inside the work area. State changes and work-area size
 * changes run UpdateGrids. In the normal state UpdateGrids gives the outer grid the work-area
 * size, so the inner grid can measure freely from the top-left. When maximized it lets both grids
 * stretch.
 */
using System;
using System.Windows;

namespace Privaren.Windows
{
    public class AutoFittedWindow : ChromeWindow
    {
        #region constructor

        public AutoFittedWindow()
        {
            // LayoutUpdated fires after every layout pass, so content growth is caught at any
            // time, not only at load.
            this.LayoutUpdated += this_LayoutUpdated;
        }

        #endregion

        protected override void OnSystemWorkAreaChanged(RoutedPropertyChangedEventArgs<Rect> e)
        {
            base.OnSystemWorkAreaChanged(e);
            var newWorkArea = (Rect) e.NewValue;
            var oldWorkArea = (Rect) e.OldValue;

            // A work area that only moves keeps the same grid size, so only a change of size
            // re-lays the grids.
            if (newWorkArea.Size != oldWorkArea.Size)
            {
                UpdateGrids();
            }
        }

        private void this_LayoutUpdated(object sender, EventArgs e)
        {
            WindowState state = WindowState;
            switch (state)
            {
                case WindowState.Normal:
                {
                    Size actualSize = new Size(WindowGrid.ActualWidth, WindowGrid.ActualHeight);
                    // An unset Width or Height is NaN, so the rendered size stands in for the
                    // comparison.
                    Size size = new Size(!double.IsNaN(Width) ? Width : ActualWidth,
                        !double.IsNaN(Height) ? Height : ActualHeight);

                    // Once Width and Height equal the grid size, the next pass finds no difference
                    // and stops, so layout does not loop.
                    if (actualSize != size)
                    {
                        Width = actualSize.Width;
                        Height = actualSize.Height;

                        var point = new Point(!double.IsNaN(Left) ? Left : 0, !double.IsNaN(Top) ? Top : 0);
                        // Example: a window 400 wide at Left 100 whose content grows to 500 moves
                        // to Left 50, so it grows 50 on each side.
                        Left = point.X - 0.5*(actualSize.Width - size.Width);
                        Top = point.Y - 0.5*(actualSize.Height - size.Height);

                        FitToSystemWorkArea();
                    }
                    break;
                }
                case WindowState.Minimized:
                {
                    break;
                }
                case WindowState.Maximized:
                {
                    break;
                }
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        protected override void OnStateChanged(EventArgs e)
        {
            base.OnStateChanged(e);
            UpdateGrids();
        }

        private void UpdateGrids()
        {
            WindowState state = WindowState;
            switch (state)
            {
                case WindowState.Normal:
                {
                    var workArea = SystemWorkArea;
                    // The root grid spans the work area, so the top-left window grid is measured
                    // at its content size and not at the window's size.
                    RootGrid.Width = workArea.Width;
                    RootGrid.Height = workArea.Height;
                    WindowGrid.HorizontalAlignment = HorizontalAlignment.Left;
                    WindowGrid.VerticalAlignment = VerticalAlignment.Top;
                    break;
                }
                case WindowState.Minimized:
                {
                    break;
                }
                case WindowState.Maximized:
                {
                    RootGrid.Width = double.NaN;
                    RootGrid.Height = double.NaN;
                    WindowGrid.HorizontalAlignment = HorizontalAlignment.Stretch;
                    WindowGrid.VerticalAlignment = VerticalAlignment.Stretch;
                    break;
                }
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
