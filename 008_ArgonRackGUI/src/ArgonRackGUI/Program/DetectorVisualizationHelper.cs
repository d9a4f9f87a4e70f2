/*
 * Drives one ZedGraph time chart and an optional text label for a single streamed detector value.
 * Prepare must run after Graph is set, because it styles the pane and creates the curve that
 * NewValue appends to. Each NewValue stamps the value with the current time, drops the oldest
 * point past GraphMaxPoints and slides the auto window. It then stretches any open measurement or
 * mark box to now, rescales both axes and redraws. Measurement and mark ranges are translucent
 * boxes spanning the full chart height, opened by the Start methods and closed by the Finish
 * methods.
 */
using System;
using System.Windows.Forms;
using ZedGraph;

namespace ArgonRackGUI.Program
{
  public class DetectorVisualizationHelper
  {
    public string LabelFormatString = "0.00";
    public System.Windows.Forms.Label LabelPlace;
    public ZedGraphControl Graph;
    public double YMax = 100.0;
    public double YMin = 0.0;

    BoxObj _MeasurementOpenRange = null;
    DateTime? _MeasurementRangeStart = null;
    DateTime? _MeasurementRangeFinish = null;

    BoxObj _MarkOpenRange = null;
    DateTime? _MarkRangeStart = null;
    DateTime? _MarkRangeFinish = null;

    public string CurveTitle = string.Empty;

    /// <summary>
    /// Cap on stored points: at 60*15000 = 900000, one oldest point is dropped for each new one
    /// once the cap is reached.
    /// </summary>
    public int GraphMaxPoints = 60 * 15000;
    public TimeSpan XTimeSpan = TimeSpan.FromMinutes( 2.0 );

    public bool AutoMovingScale = true;
    /// <summary>
    /// Left edge of the auto-moving X window; it stays null until the first value arrives, which
    /// also keeps UpdateXScale from acting.
    /// </summary>
    public DateTime? _XAutoMin = null;

    public DateTime? XAutoMin
    {
      get { return _XAutoMin; }
    }

    LineItem _Curve;
    public LineItem Curve
    {
      get { return _Curve; }
    }

    public void Prepare()
    {
      if ( Graph != null )
      {
        this.InitGraph();
      }
    }

    /// <summary>
    /// The Y range runs from YMin to at least YMax, and only points inside the current X scale can
    /// raise it. Example: with YMax 100 and a visible peak of 200 the top becomes 210, and the 5%
    /// headroom keeps the peak off the edge. When nothing exceeds 100 the top stays exactly 100.
    /// </summary>
    public void UpdateYScale()
    {
      GraphPane graphPane = this.Graph.GraphPane;

      double yMax = this.YMax;

      bool maxFound = false;

      if ( this._Curve != null )
      {
        double Xmin = this.Graph.GraphPane.XAxis.Scale.Min;
        double Xmax = this.Graph.GraphPane.XAxis.Scale.Max;

        for ( int i = 0; i < this._Curve.Points.Count; i++ )
        {
          PointPair pointPair = this._Curve.Points[i];

          if ( pointPair.X < Xmin || pointPair.X > Xmax )
          {
            continue;
          }

          if ( pointPair.Y > yMax )
          {
            yMax = pointPair.Y;
            maxFound = true;
          }
        }
      }

      double yMaxExtended = yMax * 1.05;

      graphPane.YAxis.Scale.Min = this.YMin;
      graphPane.YAxis.Scale.Max = maxFound ? yMaxExtended : this.YMax;
      // Mag 0 keeps ZedGraph from scaling tick labels by a power of ten.
      graphPane.YAxis.Scale.Mag = 0;
    }

    public void SetEmptyValue()
    {
      if ( this.LabelPlace != null )
      {
        this.LabelPlace.Text = "—"; // emdash
      }
    }

    public void NewValue( double val )
    {
      if ( LabelPlace != null )
      {
        // Example: 12345 is shown as 12.345, which the default "0.00" format turns into 12.35; the
        // graph still gets the raw value.
        double valForDisplay = val >= 10000.0 ? val / 1000.0 : val; // "From 10000 to 10999" --> "From 10,0 to 10,9"
        LabelPlace.Text = valForDisplay.ToString( LabelFormatString );
      }

      if ( Graph != null )
      {
        // Needs Prepare to have created _Curve; removing one point keeps the count at
        // GraphMaxPoints.
        if ( _Curve.Points.Count >= GraphMaxPoints && _Curve.Points.Count > 0 )
        {
          _Curve.RemovePoint( 0 );
        }

        DateTime t = DateTime.Now;
        _Curve.AddPoint( new XDate( t ), val );

        if ( _XAutoMin == null )
        {
          _XAutoMin = t;
        }
        else
        {
          // The newest point is held at 90% of the window width. With the 2-minute span a tenth is
          // 12 s, so once t is more than 108 s past the left edge, the edge moves to t minus 108
          // s, leaving 12 s empty on the right.
          if ( t > ( _XAutoMin + XTimeSpan - TimeSpan.FromTicks( XTimeSpan.Ticks / 10 ) ) )
          {
            _XAutoMin = t - ( XTimeSpan - TimeSpan.FromTicks( XTimeSpan.Ticks / 10 ) );
          }
        }

        // Scrolling can reach back to the oldest stored point and forward to the end of the auto
        // window.
        Graph.ScrollMinX = _Curve.Points[0].X;
        Graph.ScrollMaxX = new XDate( _XAutoMin.Value + XTimeSpan );

        // Aligns the first X tick to a multiple of MajorStep seconds within the minute. With
        // MajorStep 20 and a left edge at 12:00:07.500, ms is 7500, 7500 % 20000 is 7500, and
        // 12500 ms are added, putting BaseTic at 12:00:20.
        XDate locXMin = new XDate( ( Graph.GraphPane.XAxis.Scale.Min ) );
        double majorStep = Graph.GraphPane.XAxis.Scale.MajorStep * 1000.0;
        var ms = locXMin.DateTime.Second * 1000 + locXMin.DateTime.Millisecond;
        locXMin.AddMilliseconds( majorStep - ms % (int)( Graph.GraphPane.XAxis.Scale.MajorStep * 1000 ) );
        Graph.GraphPane.XAxis.Scale.BaseTic = locXMin;

        // UpdateXScale runs before UpdateYScale because the Y scan reads the X scale bounds just
        // set.
        UpdateMeasurementRange();
        UpdateMarkRange();
        UpdateXScale();
        UpdateYScale();
        GraphAxisChangeAndRefresh();
      }
    }

    public void GraphAxisChangeAndRefresh()
    {
      this.Graph.AxisChange();
      this.Graph.Refresh();
    }

    /// <summary>
    /// When AutoMovingScale is false the X scale is left as the user or caller set it.
    /// </summary>
    public void UpdateXScale()
    {
      if ( Graph == null )
      {
        return;
      }
      if ( _XAutoMin == null )
      {
        return;
      }
      if ( AutoMovingScale )
      {
        Graph.GraphPane.XAxis.Scale.Min = new XDate( _XAutoMin.Value );
        Graph.GraphPane.XAxis.Scale.Max = new XDate( _XAutoMin.Value + XTimeSpan );
      }
    }

    private void InitGraph()
    {
      if ( Graph == null )
      {
        return;
      }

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
      pane.XAxis.MajorGrid.IsVisible = true;
      pane.XAxis.MajorGrid.DashOff = 0;
      pane.XAxis.MajorGrid.Color = System.Drawing.Color.LightGray;
      pane.XAxis.Scale.MajorUnit = DateUnit.Second;
      pane.XAxis.Scale.MajorStep = 20;
      pane.YAxis.MajorGrid.IsVisible = true;
      pane.YAxis.MajorGrid.DashOff = 0;
      pane.YAxis.MajorGrid.Color = System.Drawing.Color.LightGray;
      pane.XAxis.Scale.FontSpec.Size += 4;
      pane.YAxis.Scale.FontSpec.Size += 4;

      // The curve does not exist yet at this point, so the Y axis starts at exactly YMin to YMax.
      UpdateYScale();

      pane.Chart.Fill.Color = System.Drawing.SystemColors.Control;
      pane.Chart.Fill.Type = FillType.Solid;
      pane.Fill.Color = System.Drawing.SystemColors.Control;
      pane.Fill.Type = FillType.Solid;
      pane.Margin.Right = 0;

      GraphAxisChangeAndRefresh();

      _Curve = new LineItem( CurveTitle );
      _Curve.Color = System.Drawing.Color.DarkBlue;
      _Curve.Symbol.Type = SymbolType.None;
      _Curve.Line.Width = 2;
      _Curve.IsVisible = true;
      _Curve.Line.IsAntiAlias = true;
 
      this.Graph.GraphPane.CurveList.Add( _Curve );
    }

    /// <summary>
    /// Opens a measurement box at t and removes the previous box if it is still open; a finished
    /// box is no longer tracked and stays on the pane.
    /// </summary>
    public void AddMeasurementStart( DateTime t )
    {
      _MeasurementRangeStart = t;
      if ( _MeasurementOpenRange != null )
      {
        Graph.GraphPane.GraphObjList.Remove( _MeasurementOpenRange );
      }
      _MeasurementOpenRange = null;
      _MeasurementRangeFinish = null;

      // The initial width is replaced by UpdateMeasurementRange a few lines below; Y 0 with height
      // 1 in the XScaleYChartFraction frame spans the whole chart height.
      _MeasurementOpenRange = new BoxObj( new XDate( _MeasurementRangeStart.Value ), 0, new XDate( _MeasurementRangeStart.Value.AddHours( 1 ) ), 1, System.Drawing.Color.Empty, System.Drawing.Color.FromArgb( 20, System.Drawing.Color.Blue ) );
      _MeasurementOpenRange.Location.CoordinateFrame = CoordType.XScaleYChartFraction;
      _MeasurementOpenRange.IsClippedToChartRect = true;
      // Drawn behind the curve so the data line stays visible over the shading.
      _MeasurementOpenRange.ZOrder = ZOrder.E_BehindCurves;
      Graph.GraphPane.GraphObjList.Add( _MeasurementOpenRange );

      UpdateMeasurementRange();
      Graph.Refresh();
    }

    /// <summary>
    /// Fixes the box width to finish minus start, then drops the reference so later updates no
    /// longer stretch it and clear its times instead.
    /// </summary>
    public void AddMeasurementFinish( DateTime t )
    {
      _MeasurementRangeFinish = t;

      UpdateMeasurementRange();

      _MeasurementOpenRange = null;
      Graph.Refresh();
    }

    /// <summary>
    /// Width is in XDate units. With a finish time it is fixed, and while the box is open each call
    /// from NewValue grows it to the current time. Without an open box both times are cleared.
    /// </summary>
    public void UpdateMeasurementRange()
    {
      if ( _MeasurementOpenRange == null )
      {
        _MeasurementRangeStart = null;
        _MeasurementRangeFinish = null;
        return;
      }

      if ( _MeasurementRangeFinish != null && _MeasurementRangeStart != null )
      {
        _MeasurementOpenRange.Location.Width = (double)new XDate( _MeasurementRangeFinish.Value ) - (double)new XDate( _MeasurementRangeStart.Value );
        return;
      }

      if ( _MeasurementRangeFinish == null && _MeasurementRangeStart != null )
      {
        _MeasurementOpenRange.Location.Width = (double)new XDate( DateTime.Now ) - (double)new XDate( _MeasurementRangeStart.Value );
        return;
      }
    }

    /// <summary>
    /// Same lifecycle as measurement ranges but with a more opaque lime fill, tracked in separate
    /// fields so a mark and a measurement can be open at once.
    /// </summary>
    public void AddMarkStart( DateTime t )
    {
      _MarkRangeStart = t;
      if ( _MarkOpenRange != null )
      {
        Graph.GraphPane.GraphObjList.Remove( _MarkOpenRange );
      }
      _MarkOpenRange = null;
      _MarkRangeFinish = null;

      _MarkOpenRange = new BoxObj( new XDate( _MarkRangeStart.Value ), 0, new XDate( _MarkRangeStart.Value.AddHours( 1 ) ), 1, System.Drawing.Color.Empty, System.Drawing.Color.FromArgb( 40, System.Drawing.Color.Lime ) );
      _MarkOpenRange.Location.CoordinateFrame = CoordType.XScaleYChartFraction;
      _MarkOpenRange.IsClippedToChartRect = true;
      _MarkOpenRange.ZOrder = ZOrder.E_BehindCurves;
      Graph.GraphPane.GraphObjList.Add( _MarkOpenRange );

      UpdateMarkRange();
      Graph.Refresh();
    }

    public void AddMarkFinish( DateTime t )
    {
      _MarkRangeFinish = t;

      UpdateMarkRange();

      _MarkOpenRange = null;
      Graph.Refresh();
    }

    public void UpdateMarkRange()
    {
      if ( _MarkOpenRange == null )
      {
        _MarkRangeStart = null;
        _MarkRangeFinish = null;
        return;
      }

      if ( _MarkRangeFinish != null && _MarkRangeStart != null )
      {
        _MarkOpenRange.Location.Width = (double)new XDate( _MarkRangeFinish.Value ) - (double)new XDate( _MarkRangeStart.Value );
        return;
      }

      if ( _MarkRangeFinish == null && _MarkRangeStart != null )
      {
        _MarkOpenRange.Location.Width = (double)new XDate( DateTime.Now ) - (double)new XDate( _MarkRangeStart.Value );
        return;
      }
    }

    /// <summary>
    /// True between AddMarkStart and AddMarkFinish.
    /// </summary>
    public bool IsMarkingRange()
    {
      return _MarkOpenRange != null;
    }
  }
}
