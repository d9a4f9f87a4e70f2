namespace ArgonRackGUI.Stuff
{
  /// <summary>Element of the interface</summary>
  public enum AtomIcon
  {
    /// <summary>Icon</summary>
    OK = 0,
    /// <summary>Icon</summary>
    Error = 1,
    /// <summary>Icon</summary>
    Offline = 2,
    /// <summary>Icon</summary>
    Orange = 3,
    /// <summary>Icon</summary>
    Gray = 4,
  }
}
