/*
 * Named compound holding a reference to its ControlProcessor.
 */
namespace CydaVik.Models
{
    public class Compound
    {
        public ControlProcessor ControlProcessor { get; set; }
        public string Name { get; set; }
    }
}
