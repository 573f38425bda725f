namespace CydaVik.Events
{
    /// <summary>
    /// Marks a message that the event aggregator can publish.
    /// </summary>
    public interface IApplicationEvent { }
}
