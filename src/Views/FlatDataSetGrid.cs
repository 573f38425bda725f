/*
 * Shows a flat list of FlatDataSet rows in a read-only DevExpress grid grouped by CP and compound,
 * with a find text that filters and highlights rows through a regex. The constructor binds the one
 * list instance that UpdateDataSource later refills. The same find text is turned into a regex
 * once, cached, and used by both the row filter and the cell painter. SubstituteFilter runs before
 * row filtering and records the non-find filter in activeFilter, which the row filter then
 * consults. Focus, double-click and error events are published through EventAggregator.
 */
namespace CydaVik.Views
{
    using DevExpress.Data;
    using DevExpress.Data.Filtering;
    using DevExpress.Utils;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using CydaVik.Events;
    using CydaVik.Extensions;
    using CydaVik.Models;
    using CydaVik.Services;
    using log4net;
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;

    public partial class FlatDataSetGrid : DevExpress.XtraEditors.XtraUserControl, IFlatDataSetGrid
    {
        private readonly List<FlatDataSet> dataSource = new List<FlatDataSet>();
        private readonly Regex removeExtraWildcards = new Regex(@"(\.\*){2,}", RegexOptions.IgnoreCase);
        /// <summary>
        /// Keyed by the exact find text; an entry stays here for the control's lifetime, so each
        /// distinct search is compiled once.
        /// </summary>
        private readonly ConcurrentDictionary<string, Regex> rowFilterCache = new ConcurrentDictionary<string, Regex>();
        private readonly IAimApiService service = new AimApiService();
        private bool dataLoaded;
        private bool defaultGroupingApplied;
        private FlatDataSet selectedRow;
        /// <summary>
        /// Starts at -1 so no row counts as selected until the grid reports a focused row.
        /// </summary>
        private int selectedRowHandle = -1;

        public FlatDataSetGrid()
        {
            InitializeComponent();
            gridControl.DataSource = dataSource;
            // The display format of the compound/block column is set here in code to a custom
            // formatter, with ":" as its format string.
            colCompoundBlock.DisplayFormat.FormatType = FormatType.Custom;
            colCompoundBlock.DisplayFormat.FormatString = ":";
            colCompoundBlock.DisplayFormat.Format = new Extensions.CustomFormatter();
        }

        public void CollapseAll()
        {
            gridView.CollapseAllGroups();
        }

        public void ExpandAll()
        {
            gridView.ExpandAllGroups();
        }

        public void Search(string searchString)
        {
            // Colons in the search text are turned into '|' before the grid sees it, so the cache
            // key and regex are built from the altered text.
            gridView.ApplyFindFilter(searchString.Replace(':', '|'));
        }

        public void ShowFilterPopup()
        {
            gridView.ShowFilterEditor(null);
        }

        public void UpdateDataSource(IEnumerable<FlatDataSet> collection)
        {
            // EndUpdate sits in finally so the grid is not left locked if refilling the list
            // throws.
            gridControl.BeginUpdate();
            try
            {
                // Set before the refresh so the grouping that the refresh triggers can apply the
                // default expansion.
                dataLoaded = true;
                dataSource.Replace(collection);
                // The bound list object itself never changes, so the grid has to be told to
                // re-read it.
                gridControl.RefreshDataSource();
            }
            finally
            {
                gridControl.EndUpdate();
            }
        }

        /// <summary>
        /// Example: "ab*c d" splits on '*' and escapes to "ab.*c\ d", splits on the escaped space
        /// to "ab.*c|d", giving "(ab.*c|d)". So '*' is a wildcard and spaces separate alternatives;
        /// "a**b" first becomes "a.*.*b", then collapses to "a.*b".
        /// </summary>
        private Regex CreateRegexRowFilter(string searchString)
        {
            // update search string to support multiple wildcards
            var strings = searchString.Split('*');
            var search = string.Join(".*", strings.Select(s => Regex.Escape(s)));
            strings = search.Split(new[] { @"\ " }, StringSplitOptions.RemoveEmptyEntries);
            search = string.Join("|", strings);

            // replace any combined wildcards with a single wildcard
            search = removeExtraWildcards.Replace(search, ".*");
            return new Regex("(" + search + ")", RegexOptions.IgnoreCase);
        }

        private void OnGridViewCustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            try
            {
                var view = sender as GridView;
                if (view.OptionsFind.HighlightFindResults &&
                    !string.IsNullOrWhiteSpace(view.FindFilterText))
                {
                    var filter = rowFilterCache.GetOrAdd(view.FindFilterText, CreateRegexRowFilter);
                    // The match is found in the raw cell value, but its index and length are
                    // applied to the display text when drawing.
                    var match = filter.Match(e.CellValue.ToString());
                    if (match.Success)
                    {
                        var bounds = e.Bounds;
                        // The text is drawn 3 pixels in from the cell's left edge; Handled stops
                        // the grid from painting the cell again over it.
                        bounds.X += 3;
                        e.Handled = true;
                        e.Appearance.FillRectangle(e.Cache, bounds);
                        e.Cache.Paint.DrawMultiColorString(e.Cache, bounds, e.DisplayText,
                            e.DisplayText.Substring(match.Index, match.Length), e.Appearance, 
                            Color.Black, Color.FromArgb(255, 210, 0), true, match.Index);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors while painting are published rather than thrown, so one bad cell does not
                // stop the grid from drawing.
                EventAggregator.Instance.Publish(new ErrorMessage(ex));
            }
        }

        private void OnGridViewDoubleClick(object sender, EventArgs e)
        {
            var view = (GridView)sender;
            // MousePosition is in screen coordinates, so it is converted to grid client
            // coordinates before the hit test.
            var pt = view.GridControl.PointToClient(MousePosition);
            var info = view.CalcHitInfo(pt);
            if (info.InRowCell && info.Column != null)
            {
                var dataRow = (FlatDataSet)view.GetRow(info.RowHandle);
                // A double-click on the Compound column opens the compound; a double-click on any
                // other cell column opens the block.
                if (info.Column.FieldName == nameof(FlatDataSet.CompoundName))
                {
                    EventAggregator.Instance.Publish(new OpenCompoundInFoxViewMessage(dataRow));
                }
                else
                {
                    EventAggregator.Instance.Publish(new OpenBlockInFoxViewMessage(dataRow));
                }
            }
        }

        private void OnGridViewEndGrouping(object sender, EventArgs e)
        {
            // Runs only once, and only after data has arrived, so groupings done on the empty grid
            // do not use up the one-time expansion.
            if (dataLoaded && !defaultGroupingApplied)
            {
                defaultGroupingApplied = true;
                ((GridView)sender).ExpandGroupLevel(0);
            }
        }

        private void OnGridViewRowFilter(object sender, RowFilterEventArgs e)
        {
            var view = sender as GridView;
            if (string.IsNullOrEmpty(view.FindFilterText))
            {
                // With no find text the grid's own filter decides, since Handled stays false.
                return;
            }
            try
            {
                var filter = rowFilterCache.GetOrAdd(view.FindFilterText, CreateRegexRowFilter);
                // ListSourceRow indexes the bound list directly, so this relies on dataSource
                // being the grid's data source.
                var row = dataSource[e.ListSourceRow];

                if (filter.IsMatch(row.CompoundBlock) ||
                    filter.IsMatch(row.ControlProcessorName) ||
                    filter.IsMatch(row.BlockTypeName) ||
                    filter.IsMatch(row.ControlProcessorStationType.ToString()))
                {
                    // A matching row is forced visible only when no other filter is active;
                    // otherwise Handled stays false and the grid still applies activeFilter to it.
                    e.Handled = object.Equals(null, activeFilter);
                    e.Visible = true;
                }
                else
                {
                    // A non-matching row is hidden whatever other filter is set.
                    e.Handled = true;
                    e.Visible = false;
                }
            }
            catch (Exception ex)
            {
                EventAggregator.Instance.Publish(new ErrorMessage(ex));
            }
        }

        private CriteriaOperator activeFilter;

        private void OnGridViewSubstituteFilter(object sender, SubstituteFilterEventArgs e)
        {
            // clean up the filter so it doesn't highlight values other than the selected column
            if (e.Filter is GroupOperator)
            {
                var operands = ((GroupOperator)e.Filter).Operands;
                // Operands are removed from the live collection while this copy is walked, so the
                // loop does not change the sequence it iterates.
                var list = operands.ToList();

                if (list.Count > 0)
                {
                    list.ForEach(o =>
                    {
                        // Criteria that test the grid's own "DxFts_" find fields are dropped, so
                        // only the other filter conditions remain.
                        if ((o.ToString().IndexOf("Contains([DxFts_", StringComparison.OrdinalIgnoreCase)) >= 0)
                        {
                            operands.Remove(o);
                        }
                    });

                    if (operands.Count == 0)
                    {
                        // If only find criteria were present, no filter is left at all, and
                        // activeFilter becomes null.
                        e.Filter = null;
                    }
                }
            }
            activeFilter = e.Filter;
        }

        private void OnFocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            selectedRowHandle = e.FocusedRowHandle;
            PublishSelectionChanged();
        }

        private void OnFocusedRowObjectChanged(object sender, FocusedRowObjectChangedEventArgs e)
        {
            selectedRow = (FlatDataSet)e.Row;
            PublishSelectionChanged();
        }

        private void PublishSelectionChanged()
        {
            // Negative handles such as group rows publish a null selection even if selectedRow
            // still holds an earlier data row.
            EventAggregator.Instance.Publish(new SelectionChangedMessage(
                selectedRowHandle >= 0 ? selectedRow : default(FlatDataSet)));
        }
    }
}
