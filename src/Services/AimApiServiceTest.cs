/*
 * In-memory IAimApiService returning generated data: ten control processors, RecordCount compounds
 * per processor and RecordCount blocks per compound. Each child keeps a reference to the parent
 * passed in, which GetFlatDataSet follows to copy processor and compound fields into each flat
 * row. The Get methods are lazy iterators, so every enumeration builds new objects.
 */
using System.Collections.Generic;
using System.Linq;

using CydaVik.Models;

namespace CydaVik.Services
{
    public class AimApiServiceTest : IAimApiService
    {
        private const int RecordCount = 50;

        public IEnumerable<Block> GetBlocks(Compound compound)
        {
            for (var i = 0; i < RecordCount; i++)
            {
                yield return new Block
                {
                    BlockTypeName = "Type001",
                    Compound = compound,
                    Name = $"Block_{i.ToString("000")}"
                };
            }
        }

        public IEnumerable<Compound> GetCompounds(ControlProcessor controlProcessor)
        {
            for (var i = 0; i < RecordCount; i++)
            {
                yield return new Compound
                {
                    ControlProcessor = controlProcessor,
                    Name = $"Compound_{i.ToString("000")}"
                };
            }
        }

        public IEnumerable<ControlProcessor> GetControlProcessors()
        {
            for (var i = 0; i < 10; i++)
                yield return new ControlProcessor
                {
                    HostName = string.Empty,
                    Name = $"CP_{i.ToString("000")}",
                    StationType = 500 //"500" usually means its a control processor
                };
        }

        public IEnumerable<FlatDataSet> GetFlatDataSet(IEnumerable<ControlProcessor> controlProcessors)
        {
            // Each ToList forces the stage before it, so everything is materialized at once; with
            // ten processors this yields 10 × 50 × 50 = 25,000 rows. A null controlProcessors
            // throws ArgumentNullException from the first ToList.
            return controlProcessors
                .ToList()
                .SelectMany(cp => GetCompounds(cp))
                .ToList()
                .SelectMany(cmp => GetBlocks(cmp))
                .ToList()
                .Select(blk => new FlatDataSet
                {
                    BlockName = blk.Name,
                    BlockTypeName = blk.BlockTypeName,
                    CompoundName = blk.Compound.Name,
                    ControlProcessorHostName = blk.Compound.ControlProcessor.HostName,
                    ControlProcessorName = blk.Compound.ControlProcessor.Name,
                    ControlProcessorStationType = blk.Compound.ControlProcessor.StationType
                })
                .ToList();
        }
    }
}
