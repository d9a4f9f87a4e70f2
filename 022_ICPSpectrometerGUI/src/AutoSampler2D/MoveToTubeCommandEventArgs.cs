/*
 * Carries the rack and tube identifiers of a move-to-tube request from the rack field control to
 * the handlers of its event.
 */
using System;

namespace AutoSampler2D
{
  public class MoveToTubeCommandEventArgs : EventArgs
  {
    public string RackID { get { return rackID; } }
    public string TubeID { get { return tubeID; } }

    private string rackID = String.Empty;
    private string tubeID = String.Empty;

    public MoveToTubeCommandEventArgs(string rack_id, string tube_id)
    {
      rackID = rack_id;
      tubeID = tube_id;
    }
  }
}
