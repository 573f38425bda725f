using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CydaVik.Events;
using CydaVik.Models;
using CydaVik.Services;
using Xunit;

namespace CydaVik.Tests
{
    /// <summary>
    /// AimApiService over the native stand-in: build stubs/aimapi/libaimapi.so first and put its
    /// folder on LD_LIBRARY_PATH. Each test writes its own data file (format in aimapi.c).
    /// </summary>
    public class AimApiServiceTests : IDisposable
    {
        // CP01: 60 AIN blocks and a PID in one compound (pages of 50 and 11); CP02: 55 numbered
        // compounds (pages of 50 and 5) of one block each; CP03: no compounds.
        private const string Plant =
            "S CP01 AW01 500\nC TANKS\nB TT AIN 60\nB TIC PID\n" +
            "S CP02 AW02 501\nC XV 55\nB ZV AOUT\n" +
            "S CP03 AW02 500\n";

        private readonly string dataFile = Path.GetTempFileName();
        private readonly List<ErrorMessage> errors = new List<ErrorMessage>();
        private readonly Action<ErrorMessage> onError;
        private readonly AimApiService service = new AimApiService();

        public AimApiServiceTests()
        {
            File.WriteAllText(dataFile, Plant);
            Environment.SetEnvironmentVariable("AIMAPI_DATA", dataFile);
            // The delegate is kept in a field so that Dispose unsubscribes exactly the handler it
            // subscribed.
            onError = errors.Add;
            EventAggregator.Instance.Subscribe(onError);
        }

        public void Dispose()
        {
            EventAggregator.Instance.Unsubscribe(onError);
            Environment.SetEnvironmentVariable("AIMAPI_DATA", null);
            File.Delete(dataFile);
        }

        [Fact]
        public void GetFlatDataSet_JoinsEveryPage()
        {
            var rows = service.GetFlatDataSet(service.GetControlProcessors()).ToList();

            // There are 61 CP01 rows (60 AIN blocks plus the PID) and 55 CP02 rows (one block in
            // each of 55 compounds). CP03 has no compounds, so it adds no rows.
            Assert.Equal(61 + 55, rows.Count);
            var tanks = rows.Where(r => r.CompoundName == "TANKS").ToList();
            Assert.Equal(61, tanks.Select(r => r.BlockName).Distinct().Count());
            // Index 59 is past the first page of 50 blocks. Its expected name, TT060, shows that
            // the second page follows the first in order and that numbered blocks get three
            // digits.
            Assert.Equal("TT060 AIN", tanks[59].BlockName + " " + tanks[59].BlockTypeName);
            Assert.Equal("TIC PID", tanks[60].BlockName + " " + tanks[60].BlockTypeName);
            // Every TANKS row repeats its processor's name, host and station type from the "S CP01
            // AW01 500" line.
            Assert.All(tanks, r => Assert.Equal("CP01 AW01 500", r.ControlProcessorName + " " + r.ControlProcessorHostName + " " + r.ControlProcessorStationType));
            var valves = rows.Where(r => r.ControlProcessorName == "CP02").ToList();
            Assert.Equal(55, valves.Select(r => r.CompoundName).Distinct().Count());
            var last = valves.Last();
            // The last CP02 row belongs to XV055, the 55th numbered compound. It is on the second
            // page of 5, and the AW02 501 values from its processor line are still attached.
            Assert.Equal("AW02 501 XV055 ZV AOUT", last.ControlProcessorHostName + " " + last.ControlProcessorStationType + " " + last.CompoundName + " " + last.BlockName + " " + last.BlockTypeName);
        }

        [Fact]
        public void GetCompounds_NoCompounds_IsSkippedSilently()
        {
            Assert.Empty(service.GetCompounds(new ControlProcessor { Name = "CP03" }));
            Assert.Empty(errors);
        }

        [Fact]
        public void GetCompounds_MissingDataFile_PublishesError()
        {
            // This points at a file that does not exist. Dispose clears the variable and deletes
            // only the real file.
            Environment.SetEnvironmentVariable("AIMAPI_DATA", dataFile + ".missing");

            Assert.Empty(service.GetCompounds(new ControlProcessor { Name = "CP01" }));
            // The failure is reported once, naming the processor that was asked for, and the call
            // still returns an empty result.
            Assert.Contains("error number 2 for CP CP01", Assert.Single(errors).Message);
        }
    }

    public class AimApiServiceTestTests
    {
        [Fact]
        public void GetFlatDataSet_OverItsOwnProcessors_Gives25000Rows()
        {
            var sample = new AimApiServiceTest();

            Assert.Equal(25000, sample.GetFlatDataSet(sample.GetControlProcessors()).Count());
        }
    }
}
