/*
 * Flattened row of processor, compound and block fields.
 */
namespace CydaVik.Models
{
    public class FlatDataSet
    {
        public string BlockName { get; set; }
        public string BlockTypeName { get; set; }
        /// <summary>
        /// Null parts become empty, so compound C1 and block B2 give "C1|B2", which
        /// CustomFormatter's ":" format shows as "C1:B2".
        /// </summary>
        public string CompoundBlock => (CompoundName ?? string.Empty) + "|" + (BlockName ?? string.Empty);
        public string CompoundName { get; set; }
        public string ControlProcessorHostName { get; set; }
        public string ControlProcessorName { get; set; }
        public int ControlProcessorStationType { get; set; }
    }
}
