/*
 * Block with a name, a type name and a reference to its Compound.
 */
namespace CydaVik.Models
{
    public class Block
    {
        public string BlockTypeName { get; set; }
        public Compound Compound { get; set; }
        public string Name { get; set; }
    }
}
