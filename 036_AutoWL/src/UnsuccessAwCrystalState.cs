namespace AutoWL
{
    /// <summary>
    /// Неудачное состояние, т.е. решение не было найдено:
    /// <list type="list">
    /// <item>
    /// <term>CorrelationPeakIsNotFoundAwCrystalState</term>
    /// <description>Не найден пик в кросскорреляционной функции.</description>
    /// </item>
    /// </list>
    /// </summary>
    public abstract class UnsuccessAwCrystalState : AwCrystalState
    {
        public UnsuccessAwCrystalState(AwCrystalStateContext context)
            : base(context)
        {
        }
    }
}
