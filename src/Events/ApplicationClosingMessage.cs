/*
 * Payload-free application event for closing, passed through the event aggregator.
 */
namespace CydaVik.Events
{
    public class ApplicationClosingMessage : IApplicationEvent { }
}
