/*
 * Payload-free event; LoadDataCommand waits for it before its first automatic load.
 */
namespace CydaVik.Events
{
    public class ControlProcessorsLoadedMessage : IApplicationEvent { }
}
