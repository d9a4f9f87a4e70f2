namespace AutoWL.Rules
{
    /// <summary>
    /// How DoubleCompareRule compares a value with its threshold.
    /// </summary>
    public enum CompareMode
    {
        Equal,
        Greater,
        GreaterOrEqual,
        Less,
        LessOrEqual,
    }
}
