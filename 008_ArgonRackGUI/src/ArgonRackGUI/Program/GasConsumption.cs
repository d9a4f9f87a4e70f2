/*
 * Integrates a sampled flow rate over wall-clock minutes with the trapezoid rule, summing into
 * TotalConsumption until Reset.
 */
using System;

namespace ArgonRackGUI.Program
{
  public class GasConsumption
  {
    public TimeSpan MaxTimeSpanForIntegration = TimeSpan.FromSeconds( 10 );

    double _TotalConsumption = 0.0;
    DateTime _LastDateTime = DateTime.MinValue;
    double _LastValue = double.NaN;

    public double TotalConsumption
    {
      get { return _TotalConsumption; }
    }

    public GasConsumption()
    {
      Reset();
    }

    public void Reset()
    {
      _TotalConsumption = 0.0;
      _LastDateTime = DateTime.MinValue;
      _LastValue = double.NaN;
    }

    /// <summary>
    /// Example: readings 3 then 5 taken 2 s apart add 2/60 × 4 ≈ 0.133. The first reading after
    /// Reset, or a gap over MaxTimeSpanForIntegration, adds nothing but still becomes the new
    /// starting point.
    /// </summary>
    public void Add( double val )
    {
      DateTime current = DateTime.Now;
      if ( !double.IsNaN( _LastValue ) && ( ( current - _LastDateTime ) <= MaxTimeSpanForIntegration ) )
      {
        _TotalConsumption += ( current - _LastDateTime ).TotalMinutes * ( ( _LastValue + val ) / 2.0 );
      }
      _LastDateTime = current;
      _LastValue = val;
    }
  }
}
