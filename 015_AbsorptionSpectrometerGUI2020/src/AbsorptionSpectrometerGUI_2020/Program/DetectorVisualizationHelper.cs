/*
 * Draws a live detector trace on a ZedGraph chart with a time-based X axis and copies the latest
 * reading into an optional label. Prepare styles the pane and creates the single curve, so it must
 * run before NewValue can plot. OnProgramStart sets the X window to the total program length and
 * paints one translucent band per step. Each NewValue call appends a point, drops the oldest point
 * once the cap is reached, redraws a green progress band from the start to the current time, and
 * then either rescales or only refreshes, depending on ManualScale. XMin, XSpan, YMin and YMax are
 * the shared state that every rescale reads.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ZedGraph;

#endregion

namespace AbsorptionSpectrometerGUI_2020.Program
{
    public class DetectorVisualizationHelper
    {
		public System.Windows.Forms.Label LabelPlace;
		/// <summary>
		/// When true, NewValue only refreshes the chart and keeps whatever axis ranges are current
		/// instead of resetting them.
		/// </summary>
		public bool ManualScale;
		public ZedGraphControl Graph;
		public double YMin;
		public string LabelFormatString = "0.00";
		/// <summary>
		/// Default top of the Y axis; UpdateYScale replaces it only when a visible point rises
		/// above it.
		/// </summary>
		public double YMax = 100.0;
        public string CurveTitle = String.Empty;
        /// <summary>
        /// Cap on stored curve points; once it is reached, each new point removes the oldest one,
        /// so the count stays at this value.
        /// </summary>
        public int GraphMaxPoints = 900000;
		/// <summary>
		/// The visible X range is XMin to XMin + XSpan; OnProgramStart overwrites both.
		/// </summary>
		public DateTime XMin = DateTime.Now;
		public TimeSpan XSpan = TimeSpan.FromMinutes(1.0);
        /// <summary>
        /// The current progress band, kept so NewValue can remove it from the pane before it adds
        /// the next one.
        /// </summary>
        public BoxObj progressBarObj;
        
        private LineItem curve;

        public LineItem Curve           { get { return curve;     } }

        public void Prepare()
		{
			if (Graph != null)
            {
				InitGraph();
            }
		}

		/// <summary>
		/// Clears manual zoom and recomputes X before Y, because UpdateYScale reads the X limits
		/// that UpdateXScale has just set.
		/// </summary>
		public void ZoomToDefault()
		{
			ManualScale = false;
			UpdateXScale();
			UpdateYScale();
			GraphAxisChangeAndRefresh();
		}

		public void UpdateXScale()
		{
			if (Graph == null)
				return;
			DateTime xMin = XMin;
			DateTime xMax = XMin + XSpan;
			Graph.GraphPane.XAxis.Scale.Min = (double)new XDate(xMin);
			Graph.GraphPane.XAxis.Scale.Max = (double)new XDate(xMax);
		}

		/// <summary>
		/// Y runs from YMin to YMax unless a point inside the current X range exceeds YMax; then
		/// the top is that point plus 5 percent. Example: with YMax 100, a visible point at 120
		/// gives a top of 126, while a point at 120 outside the X window is ignored. Expects Graph
		/// to be set.
		/// </summary>
		public void UpdateYScale()
		{
			GraphPane pane = Graph.GraphPane;
			double max = YMax;
			bool maxOverridedByPointMore = false;
            if (this.curve != null) {
            	double min_x = Graph.GraphPane.XAxis.Scale.Min;
                double max_x = Graph.GraphPane.XAxis.Scale.Max;
            	for (int i = 0; i < this.curve.Points.Count; i++) {
	               PointPair pp = this.curve.Points[i];
	               if(pp.X >= min_x && pp.X <= max_x) {
	                   if(pp.Y > max) {
	                     max = pp.Y;
	                     maxOverridedByPointMore = true;
	                   }
	               }
				}
            }
			double maxYScale = max * 1.05;
			pane.YAxis.Scale.Min = YMin;
			pane.YAxis.Scale.Max = maxOverridedByPointMore ? maxYScale : YMax;
			// Mag 0 stops ZedGraph from scaling the tick labels by a power of ten.
			pane.YAxis.Scale.Mag = 0;
		}

		public void SetEmptyValue()
		{
			if (LabelPlace != null)
				LabelPlace.Text = "—";
		}

		public void GraphAxisChangeAndRefresh()
		{
			Graph.AxisChange();
			Graph.Refresh();
		}
        
        /// <summary>
        /// Sets fixed styling: a date X axis with manual limits and hidden labels, gridlines every
        /// 20 seconds, and a large Y font. ZoomToDefault runs before the curve exists, so the first
        /// Y range is simply YMin to YMax.
        /// </summary>
        private void InitGraph()
		{
			if (Graph == null)
				return;

			GraphPane pane = Graph.GraphPane;
			pane.Legend.IsVisible = false;
			pane.Border.IsVisible = false;
			pane.Title.Text = String.Empty;
			pane.Title.IsVisible = false;
			pane.XAxis.Scale.Format = "HH:mm:ss";
			pane.XAxis.Type = AxisType.Date;
			pane.XAxis.Scale.MaxAuto = false;
			pane.XAxis.Scale.MinAuto = false;
			pane.XAxis.Title.IsVisible = false;
			pane.YAxis.Title.IsVisible = false;
			pane.XAxis.Scale.IsVisible = false;
			pane.YAxis.Scale.IsVisible = true;
			pane.XAxis.MajorGrid.IsVisible = true;
			pane.XAxis.MajorGrid.DashOff = 0;
			pane.XAxis.MajorGrid.Color = System.Drawing.Color.LightGray;
			pane.XAxis.Scale.MajorUnit = DateUnit.Second;
			pane.XAxis.Scale.MajorStep = 20.0;
			pane.YAxis.MajorGrid.IsVisible = true;
			pane.YAxis.MajorGrid.DashOff = 0;
			pane.YAxis.MajorGrid.Color = System.Drawing.Color.LightGray;
			pane.XAxis.Scale.FontSpec.Size += 4;
			pane.YAxis.Scale.FontSpec.Size += 20;
			pane.YAxis.Scale.IsSkipLastLabel = true;
			pane.Chart.Fill.Color = System.Drawing.SystemColors.Control;
			pane.Chart.Fill.Type = FillType.Solid;
			pane.Fill.Color = System.Drawing.SystemColors.Control;
			pane.Fill.Type = FillType.Solid;
			pane.Margin.Right = 20;
			pane.Margin.Bottom = 0;
			pane.Margin.Top = 0;
			
			ZoomToDefault();
			GraphAxisChangeAndRefresh();
			// The curve is created only here, so NewValue cannot plot until Prepare has run with
			// Graph set.
			curve = new LineItem(CurveTitle);
            this.curve.Color = System.Drawing.Color.DarkBlue;
			this.curve.Symbol.Type = SymbolType.None;
			this.curve.Line.Width = 2.0F;
			this.curve.IsVisible = true;
			this.curve.Line.IsAntiAlias = true;
            this.Graph.GraphPane.CurveList.Add(this.curve);
		}

        /// <summary>
        /// Starts the window at now and makes it as wide as the sum of the steps' RealTimeLength in
        /// milliseconds. Example: steps of 2000 ms and 3000 ms give a 5 s window, with bands at 0–2
        /// s and 2–5 s.
        /// </summary>
        public void OnProgramStart(
            HardwareDevices.AbsorptionProgram program,
            DateTime now
            )
        {
            XMin = now;
            int length_ms = 0;
            foreach (var step in program.Steps)
            {
                length_ms += step.RealTimeLength;
            }
            XSpan = TimeSpan.FromMilliseconds(length_ms);

            ZoomToDefault();
           
            // Removes every pane object, including old step bands and the progress band, before
            // the new bands are drawn.
            Graph.GraphPane.GraphObjList.Clear();
            {
                {
                    var a = TimeSpan.Zero;
                    foreach (var step in program.Steps)
                    {
                        // Other regimes keep Color.Empty, whose RGB components are zero, so their
                        // band is a translucent black.
                        System.Drawing.Color userColor = System.Drawing.Color.Empty;
                        if (step.Regime == HardwareDevices.AbsorptionStep.AbsorptionUserRegime.Drying) userColor = System.Drawing.Color.Yellow;
                        if (step.Regime == HardwareDevices.AbsorptionStep.AbsorptionUserRegime.Pyrolysis) userColor = System.Drawing.Color.PaleGreen;
                        if (step.Regime == HardwareDevices.AbsorptionStep.AbsorptionUserRegime.Atomization) userColor = System.Drawing.Color.Red;
                        if (step.Regime == HardwareDevices.AbsorptionStep.AbsorptionUserRegime.Cleaning) userColor = System.Drawing.Color.BlueViolet;

                        DateTime a_date_time = this.XMin + a;
                        DateTime b_date_time = a_date_time + TimeSpan.FromMilliseconds(step.RealTimeLength);

                        // X starts at the step's start and the width is the XDate difference. Y 0
                        // with height 1 covers the full chart height because of the chart-fraction
                        // frame set below.
                        var box = new BoxObj(
                            (double)new XDate(a_date_time),
                            0,
                            new XDate(b_date_time) - new XDate(a_date_time), // ширина
                            1,                // высота
                            Color.DarkBlue,
                            Color.FromArgb(80, userColor));
                        box.Location.CoordinateFrame = CoordType.XScaleYChartFraction;
                        box.IsClippedToChartRect = true;
                        box.ZOrder = ZOrder.E_BehindCurves;
                        this.Graph.GraphPane.GraphObjList.Add(box);

                        // The offset accumulates, so each band starts where the previous one
                        // ended.
                        a += TimeSpan.FromMilliseconds(step.RealTimeLength);
                    }
                }
            }
            GraphAxisChangeAndRefresh();
        }

        /// <summary>
        /// time_in_ms is an offset from XMin, not an absolute time.
        /// </summary>
        public void NewValue(
			int time_in_ms,
			ushort val_integer)
		{
			// ushort.MaxValue marks a failed reading: the label shows a dash and no point is
			// added, but the progress band and the rescale still run.
			bool isBroken = val_integer == ushort.MaxValue;
			// The integer reading is formatted with LabelFormatString; for example, 123 with
			// "0.00" shows "123.00".
			if (LabelPlace != null)
				LabelPlace.Text = (isBroken ? "—" : val_integer.ToString(LabelFormatString));

			if (Graph == null)
				return;
            if (!isBroken)
            {
				double val_real = (double)val_integer;
                // Removes the oldest point before adding, so the count never exceeds
                // GraphMaxPoints.
                if (this.curve.Points.Count >= this.GraphMaxPoints && this.curve.Points.Count > 0)
                {
                    this.curve.RemovePoint(0);
                }
				this.curve.AddPoint(new PointPair(
		            (double)new XDate(this.XMin.AddMilliseconds(time_in_ms)),
		            val_real));
            }
            if (progressBarObj != null)
            {
                // удаляем
                Graph.GraphPane.GraphObjList.Remove(this.progressBarObj);
            }
            {
                
                // The band always starts at XMin and ends at the current sample time, so it grows
                // with each call.
                DateTime markLineLeft  = XMin;
                DateTime markLineRight = (DateTime)(new XDate(XMin.AddMilliseconds(time_in_ms)));

                progressBarObj = new BoxObj(
                    (double)new XDate(markLineLeft),
                    0/*y*/,
                    (new XDate(markLineRight) - new XDate(markLineLeft)),  // ширина
                    1,                // высота
                    Color.DarkGreen,
                    Color.FromArgb(80, Color.Green));
                progressBarObj.Location.CoordinateFrame = CoordType.XScaleYChartFraction;
                progressBarObj.IsClippedToChartRect = true;
                progressBarObj.ZOrder = ZOrder.D_BehindAxis;
                Graph.GraphPane.GraphObjList.Add(progressBarObj);
            }
			// With ManualScale set, only a redraw happens; otherwise the axes snap back to the
			// full program window.
			if (ManualScale)
				Graph.Refresh();
			else
				ZoomToDefault();
		}
    }
}
