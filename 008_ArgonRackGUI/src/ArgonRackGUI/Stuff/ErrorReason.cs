/*
 * Wraps an error text in a small class with copy and equality helpers, plus a list of them that
 * can be deep-copied and compared. Equality is ordinal and case-sensitive. Two nulls count as
 * equal, and a null against a non-null is unequal.
 */
using System.Collections.Generic;
using System;

namespace ArgonRackGUI.Stuff
{
  public class ErrorReason
  {
    private string Reason { get; set; } = string.Empty;

    public ErrorReason( string reason )
    {
      this.Reason = reason;
    }

    public override string ToString()
    {
      return this.Reason;
    }

    public ErrorReason Clone()
    {
      return new ErrorReason( this.Reason );
    }

    public static bool IsTheSame( ErrorReason reason1, ErrorReason reason2 )
    {
      if ( reason1 == null && reason2 == null )
      {
        return true;
      }

      if ( ( reason1 != null ) && ( reason2 != null ) )
      {
        return String.Compare( reason1.Reason, reason2.Reason, StringComparison.Ordinal ) == 0;
      }

      return false;
    }
  }

  public class ErrorReasonList : List<ErrorReason>
  {
    public ErrorReasonList Clone()
    {
      ErrorReasonList ret = new ErrorReasonList();
      foreach ( ErrorReason reason in this )
      {
        ret.Add( reason.Clone() );
      }
      return ret;
    }

    /// <summary>
    /// Lists match only when they have the same count and pairwise equal items in the same order,
    /// so ["a","b"] differs from ["b","a"].
    /// </summary>
    public static bool IsTheSame( ErrorReasonList reasons1, ErrorReasonList reasons2 )
    {
      if ( reasons1 == null && reasons2 == null )
      {
        return true;
      }

      if ( ( reasons1 != null ) && ( reasons2 != null ) )
      {
        if ( reasons1.Count != reasons2.Count )
        {
          return false;
        }

        for ( int i = 0; i < reasons1.Count; i++ )
        {
          if ( !ErrorReason.IsTheSame( reasons1[i], reasons2[i] ) )
          {
            return false;
          }
        }

        return true;
      }

      return false;
    }
  }
}
