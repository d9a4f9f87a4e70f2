/*
 * Draws one detector signal as a time-based line chart on a ZedGraph control and shows the latest
 * reading in an optional label. The caller assigns Graph, LabelPlace and the scale fields. Prepare
 * then styles the pane and creates the single curve that NewValue appends to, so Prepare must run
 * after Graph is set. OnProgramStart fixes the X window to the program's total duration and paints
 * one shaded box per step. Each NewValue then adds a point and redraws a green progress box from
 * XMin to the sample time; unless ManualScale is set, it also re-fits both axes through
 * ZoomToDefault.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;
using ZedGraph;
using HardwareDevices;
using System.Drawing;

namespace AbsorptionSpectrometerGUI.Program
{
    public class DetectorVisualizationHelper
    {
        public System.Windows.Forms.Label LabelPlace;
        /// <summary>
        /// When true, NewValue only repaints and leaves the axis ranges as the user zoomed them;
        /// ZoomToDefault sets it back to false.
        /// </summary>
        public bool ManualScale = false;
        public ZedGraphControl Graph;
        /// <summary>
        /// Fixed lower bound of the Y axis; UpdateYScale never moves it to fit data.
        /// </summary>
        public double YMin = 0.0;

        /// <summary>
        /// Box shading the elapsed time; NewValue removes and replaces it on each sample, so
        /// normally only one is in the pane.
        /// </summary>
        public BoxObj progressBarObj;

        private LineItem curve;

        public LineItem Curve
        {
            get { return curve; }
        }

        public string LabelFormatString = "0.00";
        /// <summary>
        /// Default upper bound of the Y axis; UpdateYScale raises it only when a point inside the
        /// current X window exceeds it.
        /// </summary>
        public double YMax = 100.0;
        public string CurveTitle = string.Empty;
        /// <summary>
        /// Cap on the curve length: once reached, NewValue drops the oldest point before adding
        /// each new one.
        /// </summary>
        public int GraphMaxPoints = 900000;

        /// <summary>
        /// Left edge of the X window and the zero for the millisecond offsets passed to NewValue;
        /// OnProgramStart resets it to the program start.
        /// </summary>
        public DateTime XMin = DateTime.Now;
        public TimeSpan XSpan = TimeSpan.FromMinutes(1);

        

        public void Prepare()
        {
            if (Graph != null)
            {
                InitGraph();
            }
        }

        /// <summary>
        /// Returns to automatic scaling and recomputes both axes from XMin, XSpan, YMin and YMax
        /// before redrawing.
        /// </summary>
        public void ZoomToDefault()
        {
            ManualScale = false;
            UpdateXScale();
            UpdateYScale();
            GraphAxisChangeAndRefresh();
        }

        /// <summary>
        /// X values are XDate numbers, so the window edges are converted the same way; InitGraph
        /// turns off automatic X scaling so these limits stay in force.
        /// </summary>
        public void UpdateXScale()
        {
            if (Graph == null) return;

            DateTime xmin = XMin;
            DateTime xmax = XMin + XSpan;

            Graph.GraphPane.XAxis.Scale.Min = (double)new XDate(xmin);
            Graph.GraphPane.XAxis.Scale.Max = (double)new XDate(xmax);
        }

        /// <summary>
        /// Scans only the points whose X lies inside the current X window and keeps the largest Y
        /// above YMax. Example: YMax 100 and a visible point at 120 give an axis max of 126 (120 ×
        /// 1.05). If no visible point exceeds 100, the max stays exactly 100 with no margin.
        /// </summary>
        public void UpdateYScale()
        {
            GraphPane pane = Graph.GraphPane;
            double max = this.YMax;
            bool raise_max_to_fit_if_needed = false;

            if (this.curve != null)
            {
                //see if this serie has something greater than max
                double xmin = Graph.GraphPane.XAxis.Scale.Min;
                double xmax = Graph.GraphPane.XAxis.Scale.Max;

                for (int i = 0; i < curve.Points.Count; i++)
                {
                    PointPair point = curve.Points[i];

                    if (point.X < xmin)
                        continue;
                    if (point.X > xmax)
                        continue;
                    if (point.Y <= max)
                        continue;

                    max = point.Y;
                    raise_max_to_fit_if_needed = true;
                }
            }


            double max_fitted = max * 1.05;// yaxis max with 5% margin

            pane.YAxis.Scale.Min = YMin;
            pane.YAxis.Scale.Max = (raise_max_to_fit_if_needed) ? max_fitted : YMax;
            // Fixes the label magnitude at 0, so values are shown without a power-of-ten factor.
            pane.YAxis.Scale.Mag = 0;
        }

        public void SetEmptyValue()
        {
            if (LabelPlace != null)
            {
                LabelPlace.Text = "—";
            }
        }

        /// <summary>
        /// AxisChange must come before Refresh so ZedGraph recomputes the scale layout from the
        /// values just set before painting.
        /// </summary>
        public void GraphAxisChangeAndRefresh()
        {
            Graph.AxisChange();
            Graph.Refresh();
        }

        private void InitGraph()
        {
            if (Graph == null) return;

            GraphPane pane = Graph.GraphPane;

            pane.Legend.IsVisible = false;
            pane.Border.IsVisible = false;
            pane.Title.Text = string.Empty;
            pane.Title.IsVisible = false;

            pane.XAxis.Scale.Format = "HH:mm:ss";
            pane.XAxis.Type = AxisType.Date;
            pane.XAxis.Scale.MaxAuto = false;
            pane.XAxis.Scale.MinAuto = false;
            pane.XAxis.Title.IsVisible = false;
            pane.YAxis.Title.IsVisible = false;

            pane.XAxis.Scale.IsVisible = false;// not shown for some reason. system thing
            pane.YAxis.Scale.IsVisible = true;

            pane.XAxis.MajorGrid.IsVisible = true;
            pane.XAxis.MajorGrid.DashOff = 0;// сплошные линии
            pane.XAxis.MajorGrid.Color = Color.LightGray;
            pane.XAxis.Scale.MajorUnit = ZedGraph.DateUnit.Second;
            pane.XAxis.Scale.MajorStep = 20.0;

            pane.YAxis.MajorGrid.IsVisible = true;
            pane.YAxis.MajorGrid.DashOff = 0;// сплошные линии
            pane.YAxis.MajorGrid.Color = Color.LightGray;

            pane.XAxis.Scale.FontSpec.Size += 4;
            pane.YAxis.Scale.FontSpec.Size += 20;
            pane.YAxis.Scale.IsSkipLastLabel = true;// чтобы не наслаивался префикс 'e' на последний лэйбл оси. может быть более элегантный способ

            pane.Chart.Fill.Color = SystemColors.Control;// border around
            pane.Chart.Fill.Type = FillType.Solid;

            pane.Fill.Color = SystemColors.Control;
            pane.Fill.Type = FillType.Solid;

            pane.Margin.Right = 20.0f;
            pane.Margin.Bottom = 0.0f;
            pane.Margin.Top = 0.0f;

            // Runs before the curve exists, so the Y axis starts at YMin..YMax with no fitting to
            // data.
            ZoomToDefault();
            GraphAxisChangeAndRefresh();

            // The single series that NewValue appends to and UpdateYScale scans.
            curve = new LineItem(this.CurveTitle);
            curve.Color = Color.DarkBlue;
            curve.Symbol.Type = SymbolType.None;
            curve.Line.Width = 2.0f;
            curve.IsVisible = true;
            curve.Line.IsAntiAlias = true;

            Graph.GraphPane.CurveList.Add(curve);
        }

        /// <summary>
        /// Example: steps of 10000 ms and 20000 ms give a 30 s window starting at now, with boxes
        /// covering 0–10 s and 10–30 s. A regime outside the four listed keeps Color.Empty, whose
        /// RGB parts are zero, so with alpha 80 its box is translucent black.
        /// </summary>
        public void OnProgramStart(AbsorptionProgram program, DateTime now)
        {
            this.XMin = now;

            //calculate total time and fit XMax

            int total_time_ms = 0;

            foreach (AbsorptionStep step in program.Steps)
                total_time_ms += step.RealTimeLength;

            this.XSpan = TimeSpan.FromMilliseconds(total_time_ms);

            ZoomToDefault();

            // Clearing also drops the current progress box; the next NewValue finds nothing to
            // remove and simply adds a fresh one.
            Graph.GraphPane.GraphObjList.Clear();

            TimeSpan total = TimeSpan.Zero;

            foreach (AbsorptionStep step in program.Steps)
            {
                Color color = Color.Empty;

                if (step.Regime == AbsorptionStep.AbsorptionUserRegime.Drying)
                    color = Color.Yellow;
                else if (step.Regime == AbsorptionStep.AbsorptionUserRegime.Pyrolysis)
                    color = Color.PaleGreen;
                else if (step.Regime == AbsorptionStep.AbsorptionUserRegime.Atomization)
                    color = Color.Red;
                else if (step.Regime == AbsorptionStep.AbsorptionUserRegime.Cleaning)
                    color = Color.BlueViolet;

                DateTime start = XMin + total;
                DateTime end = start + TimeSpan.FromMilliseconds(step.RealTimeLength);

                // In chart fractions Y runs from 0 to 1, so each box spans the whole plot height.
                // Its width is the difference of the two XDate values, in X-scale units.
                BoxObj b = new BoxObj(new XDate(start), 0.0, (new XDate(end) - new XDate(start)), 1.0, Color.DarkBlue, Color.FromArgb(80, color));

                b.Location.CoordinateFrame = CoordType.XScaleYChartFraction;
                b.IsClippedToChartRect = true;
                b.ZOrder = ZOrder.D_BehindAxis;

                Graph.GraphPane.GraphObjList.Add(b);

                total += TimeSpan.FromMilliseconds(step.RealTimeLength);
            }

            GraphAxisChangeAndRefresh();
        }

        /// <summary>
        /// A val_integer of ushort.MaxValue marks a missing reading: the label shows a dash and no
        /// point is added, but the progress box still advances. time_in_ms is an offset from XMin;
        /// for example, XMin 12:00:00 and 45000 ms place the point at 12:00:45.
        /// </summary>
        public void NewValue(int time_in_ms, ushort val_integer) //non-normalized
        {
            bool is_empty = (val_integer == ushort.MaxValue);

            if (LabelPlace != null)
            {
                LabelPlace.Text = (is_empty) ? "—" : val_integer.ToString(this.LabelFormatString);
            }

            if (Graph == null)
                return;

            if (!is_empty)
            {
                double val = (double)val_integer;

                // Once the curve holds GraphMaxPoints points, the oldest is removed before the
                // add, so the count never goes above the cap.
                if (curve.Points.Count >= GraphMaxPoints)//shift
                {
                    if (curve.Points.Count > 0)
                        curve.RemovePoint(0);
                }

                curve.AddPoint(new PointPair(new XDate(this.XMin.AddMilliseconds(time_in_ms)), val));
            }

            //update progress
            if (progressBarObj != null)
                Graph.GraphPane.GraphObjList.Remove(progressBarObj);

            DateTime rectangle_start = XMin;
            DateTime rectangle_end = (DateTime)new XDate(XMin.AddMilliseconds((double)time_in_ms));

            progressBarObj = new BoxObj(new XDate(rectangle_start), 0.0, (new XDate(rectangle_end) - new XDate(rectangle_start)),
                                        1.0, Color.DarkGreen, Color.FromArgb(80, Color.Green));

            progressBarObj.Location.CoordinateFrame = CoordType.XScaleYChartFraction;
            progressBarObj.IsClippedToChartRect = true;
            // E_BehindCurves places the progress box above the step boxes (D_BehindAxis) but under
            // the curve.
            progressBarObj.ZOrder = ZOrder.E_BehindCurves;

            Graph.GraphPane.GraphObjList.Add(progressBarObj);

            if (!ManualScale)
            {
                ZoomToDefault();
            }
            else
            {
                // Repaints only, without AxisChange, so a manual zoom is kept.
                Graph.Refresh();
            }
        }
    }
}
