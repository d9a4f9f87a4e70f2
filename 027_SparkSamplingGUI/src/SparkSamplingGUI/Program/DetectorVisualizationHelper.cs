/*
 * Drives a ZedGraphControl and an optional Label for one live value stream. NewValue shows each
 * reading, appends a timestamped point, trims the oldest point, slides the X window and stretches
 * any open measurement or mark box up to now. Start and finish calls draw translucent full-height
 * boxes behind the curve. A finished box stays drawn but is no longer tracked.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ZedGraph;

namespace SparkSamplingGUI.Program
{
    public class DetectorVisualizationHelper
    {
        public string LabelFormatString = "0.00";
        public Label LabelPlace;
        public ZedGraphControl Graph;
        public double YMax = 100;
        public double YMin = 0;
        /// <summary>
        /// Box of the measurement range still being tracked; null when none is open.
        /// </summary>
        private BoxObj _MeasurementOpenRange;
        private DateTime? _MeasurementRangeStart;
        private DateTime? _MeasurementRangeFinish;
        private BoxObj _MarkOpenRange;
        private DateTime? _MarkRangeStart;
        private DateTime? _MarkRangeFinish;
        public string CurveTitle = string.Empty;
        public int GraphMaxPoints = 300000;
        public TimeSpan XTimeSpan = TimeSpan.FromMinutes(2);
        public bool AutoMovingScale = true;
        /// <summary>
        /// Left edge of the moving X window; null until the first point arrives.
        /// </summary>
        public DateTime? _XAutoMin;
        public DateTime? XAutoMin { get { return _XAutoMin; } }

        LineItem _Curve;
        public LineItem Curve { get { return _Curve; } }

        /// <summary>
        /// When Graph is set, this must run before NewValue, because NewValue uses the curve that
        /// InitGraph creates.
        /// </summary>
        public void Prepare()
        {
            if (Graph != null) InitGraph();
        }

        /// <summary>
        /// Метод можно вызвать после изменения YMax/YMin, чтобы установить ось Y в соответствии с этими переменными.
        /// </summary>
        public void UpdateYScale()
        {
            GraphPane pane = Graph.GraphPane;
            pane.YAxis.Scale.Min = YMin;
            pane.YAxis.Scale.Max = YMax;
            pane.YAxis.Scale.Mag = 0;
        }

        public void SetEmptyValue()
        {
            // Unlike NewValue, this needs LabelPlace to be non-null.
            LabelPlace.Text = "—";
        }

        public void NewValue(double val)
        {
            if (LabelPlace != null) LabelPlace.Text = val.ToString(LabelFormatString);

            if (Graph != null)
            {
                // Only one point is removed per call, so the count stays at GraphMaxPoints once it
                // is reached.
                if (_Curve.Points.Count >= GraphMaxPoints)
                    if (_Curve.Points.Count > 0) _Curve.RemovePoint(0);
                DateTime curr_dt = DateTime.Now;
                _Curve.AddPoint(new ZedGraph.PointPair(new XDate(curr_dt), val, curr_dt.ToString() + "  —  " +
                    val.ToString(LabelFormatString)));

                if (!_XAutoMin.HasValue) _XAutoMin = curr_dt;
                else
                {
                    // With XTimeSpan at 2 min, add_time is 12 s. Once now passes window start +
                    // 108 s, the start moves to now − 108 s, leaving 12 s of empty space at the
                    // right edge.
                    TimeSpan add_time = TimeSpan.FromTicks(XTimeSpan.Ticks / 10);
                    DateTime cdt = curr_dt;
                    if (cdt > _XAutoMin + XTimeSpan - add_time)
                    {
                        _XAutoMin = curr_dt - (XTimeSpan - add_time);
                    }
                }
                // Scrolling spans from the oldest kept point to the right edge of the window.
                Graph.ScrollMinX = _Curve.Points[0].X;
                Graph.ScrollMaxX = new XDate((DateTime)_XAutoMin + XTimeSpan);

                // Aligns major ticks to multiples of the step within the minute. With MajorStep 20
                // and a min of 12:00:07.500, ms_cut is 7500, so 12500 ms is added, giving
                // 12:00:20. An already aligned min moves a full step.
                var xdate_min = new XDate(Graph.GraphPane.XAxis.Scale.Min);
                double max_step = Graph.GraphPane.XAxis.Scale.MajorStep * 1000; //в мс
                var dt_min = xdate_min.DateTime;
                int ms_cut = dt_min.Second * 1000 + dt_min.Millisecond;
                xdate_min.AddMilliseconds(max_step - (ms_cut) % (int)(Graph.GraphPane.XAxis.Scale.MajorStep * 1000));
                Graph.GraphPane.XAxis.Scale.BaseTic = xdate_min;

                // Open boxes are widened before the scale update, so the refresh below draws them
                // at their new width.
                UpdateMeasurementRange();
                UpdateMarkRange();
                UpdateXScale();
            }
        }

        public void UpdateXScale()
        {
            if (Graph == null) return;
            if (_XAutoMin == null) return;
            // When AutoMovingScale is false, the current X limits are kept, but the graph is still
            // rescaled and redrawn.
            if (AutoMovingScale)
            {
                Graph.GraphPane.XAxis.Scale.Min = new XDate((DateTime)_XAutoMin);
                Graph.GraphPane.XAxis.Scale.Max = new XDate((DateTime)_XAutoMin + XTimeSpan);
            }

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
            // On a Date axis, XDate values count days, so the box widths in the Update methods are
            // in days.
            pane.XAxis.Type = AxisType.Date;

            pane.XAxis.Scale.MaxAuto = false;
            pane.XAxis.Scale.MinAuto = false;

            pane.XAxis.Title.IsVisible = false;
            pane.YAxis.Title.IsVisible = false;

            pane.XAxis.MajorGrid.IsVisible = true;
            pane.XAxis.MajorGrid.DashOff = 0;
            pane.XAxis.MajorGrid.Color = Color.LightGray;
            pane.XAxis.Scale.MajorUnit = DateUnit.Second;
            // NewValue reads MajorStep as seconds, which matches this unit.
            pane.XAxis.Scale.MajorStep = 20;

            pane.YAxis.MajorGrid.IsVisible = true;
            pane.YAxis.MajorGrid.DashOff = 0;
            pane.YAxis.MajorGrid.Color = Color.LightGray;
            pane.XAxis.Scale.FontSpec.Size += 4;
            pane.YAxis.Scale.FontSpec.Size += 4;
            UpdateYScale();

            pane.Chart.Fill.Color = SystemColors.Control;
            pane.Chart.Fill.Type = FillType.Solid;

            pane.Fill.Color = SystemColors.Control;
            pane.Fill.Type = FillType.Solid;

            pane.Margin.Right = 0;


            Graph.AxisChange();
            Graph.Refresh();

            // The curve is created only after the pane is set up, and NewValue dereferences it
            // without a null check.
            _Curve = new LineItem(CurveTitle);
            _Curve.Color = Color.DarkBlue;
            _Curve.Symbol.Type = SymbolType.None;
            _Curve.Line.Width = 2;
            _Curve.IsVisible = true;
            _Curve.Line.IsAntiAlias = true;
            Graph.GraphPane.CurveList.Add(_Curve);
        }

        public void AddMeasurementStart(DateTime t)
        {
            _MeasurementRangeStart = t;
            // Only a box that is still open is removed; finished boxes remain in GraphObjList.
            if (_MeasurementOpenRange != null) Graph.GraphPane.GraphObjList.Remove(_MeasurementOpenRange);
            _MeasurementOpenRange = null;
            _MeasurementRangeFinish = null;

            // The end an hour later is provisional; UpdateMeasurementRange sets the width to now −
            // start at once. Y from 0 to 1 in chart fractions covers the full height.
            _MeasurementOpenRange = new BoxObj(new XDate(_MeasurementRangeStart.Value), 0,
            new XDate(_MeasurementRangeStart.Value.AddHours(1)), 1, Color.Empty,
                Color.FromArgb(20, Color.Blue));
            _MeasurementOpenRange.Location.CoordinateFrame = CoordType.XScaleYChartFraction;
            _MeasurementOpenRange.IsClippedToChartRect = true;
            _MeasurementOpenRange.ZOrder = ZOrder.E_BehindCurves;

            Graph.GraphPane.GraphObjList.Add(_MeasurementOpenRange);
            UpdateMeasurementRange();
            Graph.Refresh();
        }

        public void AddMeasurementFinish(DateTime t)
        {
            _MeasurementRangeFinish = t;
            UpdateMeasurementRange();

            // Dropping the reference freezes the box at its final width. The next
            // UpdateMeasurementRange then clears both times.
            _MeasurementOpenRange = null;
            Graph.Refresh();
        }

        public void UpdateMeasurementRange()
        {
            // Without an open box, stored times are reset, so a finish call only has effect while
            // a box is open.
            if (_MeasurementOpenRange == null)
            {
                _MeasurementRangeStart = null;
                _MeasurementRangeFinish = null;
                return;
            }

            if (_MeasurementRangeFinish != null && _MeasurementRangeStart != null)
                _MeasurementOpenRange.Location.Width = new XDate((DateTime)_MeasurementRangeFinish) - new XDate((DateTime)_MeasurementRangeStart);
            else
            if (_MeasurementRangeFinish == null && _MeasurementRangeStart != null)
                _MeasurementOpenRange.Location.Width = new XDate(DateTime.Now) - new XDate((DateTime)_MeasurementRangeStart);
        }

        public void AddMarkStart(DateTime t)
        {
            _MarkRangeStart = t;
            if (_MarkOpenRange != null) Graph.GraphPane.GraphObjList.Remove(_MarkOpenRange);
            _MarkOpenRange = null;
            _MarkRangeFinish = null;

            // Same scheme as the measurement box, in lime at higher opacity so the two can be told
            // apart when they overlap.
            _MarkOpenRange = new BoxObj(new XDate(_MarkRangeStart.Value), 0,
            new XDate(_MarkRangeStart.Value.AddHours(1)), 1, Color.Empty,
                Color.FromArgb(40, Color.Lime));
            _MarkOpenRange.Location.CoordinateFrame = CoordType.XScaleYChartFraction;
            _MarkOpenRange.IsClippedToChartRect = true;
            _MarkOpenRange.ZOrder = ZOrder.E_BehindCurves;

            Graph.GraphPane.GraphObjList.Add(_MarkOpenRange);
            UpdateMarkRange();
            Graph.Refresh();
        }

        public void AddMarkFinish(DateTime t)
        {
            _MarkRangeFinish = t;
            UpdateMarkRange();

            _MarkOpenRange = null;
            Graph.Refresh();
        }

        public void UpdateMarkRange()
        {
            if (_MarkOpenRange == null)
            {
                _MarkRangeStart = null;
                _MarkRangeFinish = null;
                return;
            }

            if (_MarkRangeFinish != null && _MarkRangeStart != null)
                _MarkOpenRange.Location.Width = new XDate((DateTime)_MarkRangeFinish) - new XDate((DateTime)_MarkRangeStart);
            else
            if (_MarkRangeFinish == null && _MarkRangeStart != null)
                _MarkOpenRange.Location.Width = new XDate(DateTime.Now) - new XDate((DateTime)_MarkRangeStart);
        }

        public bool IsMarkingRange()
        {
            // True between AddMarkStart and AddMarkFinish.
            return _MarkOpenRange != null;
        }
    }
}
