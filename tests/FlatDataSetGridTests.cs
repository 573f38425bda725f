/*
 * Tests FlatDataSetGrid's search on five fixed rows. Each case calls Search and then reads back
 * the block names of the rows the inner GridView still shows. This checks which fields a search
 * term matches and how terms combine with one another and with the view's own filter.
 */
using System.Collections.Generic;
using System.Linq;
using CydaVik.Models;
using CydaVik.Views;
using DevExpress.Data.Filtering;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Xunit;

namespace CydaVik.Tests
{
    public class FlatDataSetGridTests
    {
        private FlatDataSetGrid grid;
        private GridView view;

        public FlatDataSetGridTests()
        {
            // The grid is created on the UI thread through Ui.Run. Its inner GridView is then
            // reached through the single GridControl it contains.
            Ui.Run(() => grid = new FlatDataSetGrid());
            view = (GridView)grid.Controls.OfType<GridControl>().Single().MainView;
            grid.UpdateDataSource(new[]
            {
                Row("CP01", "TANK1", "LEVEL", "AIN", 10),
                Row("CP01", "TANK1", "FIC101", "PID", 10),
                Row("CP02", "BOILER", "FIC202", "PID", 20),
                Row("CP02", "BOILER", "TEMP", "AOUT", 20),
                Row("CP03", "TANK10", "LEVEL2", "AIN", 30),
            });
        }

        [Theory]
        [InlineData("TANK1:LEVEL", "LEVEL")] // compound:block
        [InlineData("cp02", "FIC202 TEMP")] // CP, ignoring case
        [InlineData("AOUT", "TEMP")] // block type
        [InlineData("30", "LEVEL2")] // station type
        [InlineData("FIC*2", "FIC202")] // wildcard
        [InlineData("TEMP  LEVEL2", "TEMP LEVEL2")] // alternatives; a doubled space adds no empty one
        public void SearchKeepsTheMatchingRows(string search, string blocks)
        {
            grid.Search(search);

            Assert.Equal(blocks.Split(' '), VisibleBlocks());
        }

        [Fact]
        public void FilterEditorCriteriaStillApplyDuringASearch()
        {
            grid.Search("FIC*");
            // FIC* matches FIC101 and FIC202, and the CP02 criteria then remove FIC101. This shows
            // that the search and the view filter are applied together.
            view.ActiveFilterCriteria = new BinaryOperator("ControlProcessorName", "CP02");

            Assert.Equal(new[] { "FIC202" }, VisibleBlocks());
        }

        /// <summary>
        /// DataRowCount counts only the data rows left after filtering, and row handles 0 to
        /// count-1 address them.
        /// </summary>
        private IEnumerable<string> VisibleBlocks() =>
            Enumerable.Range(0, view.DataRowCount).Select(h => ((FlatDataSet)view.GetRow(h)).BlockName);

        private static FlatDataSet Row(string cp, string compound, string block, string type, int station) =>
            new FlatDataSet
            {
                ControlProcessorName = cp,
                CompoundName = compound,
                BlockName = block,
                BlockTypeName = type,
                ControlProcessorStationType = station
            };
    }
}
