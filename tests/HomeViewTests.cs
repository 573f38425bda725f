using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using CydaVik.Events;
using CydaVik.Models;
using CydaVik.Views;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Xunit;

namespace CydaVik.Tests
{
    /// <summary>
    /// Starts the main form as the program does, on the AIM stand-in's sample plant and the sample
    /// site files, with CP6002 and CP6004 saved as chosen.
    /// </summary>
    public sealed class HomeViewFixture : IDisposable
    {
        /// <summary>
        /// Root is four folders above the test binaries, where the stubs and src folders are found.
        /// </summary>
        public static readonly string Root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../.."));

        public HomeViewFixture()
        {
            Environment.SetEnvironmentVariable("AIMAPI_DATA", Path.Combine(Root, "stubs/aimapi/plant.txt"));
            // FOXSYS32 is cleared so that the first FoxView request in OpenInFoxView reports it as
            // missing.
            Environment.SetEnvironmentVariable("FOXSYS32", null);
            Properties.Settings.Default["ControlProcessorsFilePath"] = Path.Combine(Root, "src/ControlProcessors.txt");
            Properties.Settings.Default["DisplayManagersFilePath"] = Path.Combine(Root, "src/DisplayManagers.txt");
            // The saved choice is in lower case and in reverse order, yet the test expects CP6002
            // then CP6004. This shows that matching ignores case and the result follows the list
            // order.
            Properties.Settings.Default.SelectedControlProcessors = "cp6004, CP6002";
            Properties.Settings.Default.SelectedDisplayManager = "DM02";
            Ui.Run(() =>
            {
                // ExceptionHandler.Instance is touched so that the handler exists before the form
                // is built.
                _ = ExceptionHandler.Instance;
                View = new HomeView();
                View.Show();
                Ui.WaitFor(() => Rows.Count > 0);
            });
        }

        public HomeView View { get; private set; }

        public GridControl Grid => Find<FlatDataSetGrid>("flatDataSetGrid").Controls.OfType<GridControl>().Single();

        /// <summary>
        /// The grid's DataSource is the row list the view loaded. It is read as an IList to count
        /// and cast its rows.
        /// </summary>
        public IList Rows => (IList)Grid.DataSource;

        public T Find<T>(string name) where T : Control => (T)View.Controls.Find(name, true).Single();

        /// <summary>
        /// Closes the main form; the handlers of the closed program go with it.
        /// </summary>
        public void Dispose()
        {
            Ui.Run(View.Close);
            // The handlers the closed program subscribed on the shared aggregator are dropped so
            // later test classes do not receive their messages.
            EventAggregator.Instance.Unsubscribe();
        }
    }

    public class HomeViewTests : IClassFixture<HomeViewFixture>
    {
        private readonly HomeViewFixture fixture;

        public HomeViewTests(HomeViewFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void ChooseControlProcessors_RestoresLoadsClearsChecksAndSaves()
        {
            Ui.Run(() =>
            {
                var selectControlProcessors = fixture.View.SelectControlProcessors;
                var lookUp = fixture.Find<SearchLookUpEdit>("searchLookUpEdit");
                Func<string[]> selected = () => selectControlProcessors.GetSelectedControlProcessors().Select(cp => cp.Name).ToArray();
                Assert.Equal(new[] { "CP6002", "CP6004" }, selected());
                // The sample plant gives 77 rows for CP6002 and 165 for CP6004.
                Assert.Equal(77 + 165, fixture.Rows.Count);

                lookUp.ShowPopup();
                var buttons = Ui.All(lookUp.PopupWindow).OfType<SimpleButton>().ToDictionary(b => b.Text);
                buttons["Clear"].PerformClick();
                // After Clear nothing is checked, and GetSelectedControlProcessors then gives
                // every listed processor.
                Assert.Equal(new[] { "CP6001", "CP6002", "CP6003", "CP6004", "CP6005" }, selected());
                var view = (GridView)lookUp.Properties.View;
                // Rows 2 and 0 of the popup are checked in that order. The saved text still lists
                // CP6001 first, so it follows the rows, not the order of the clicks.
                view.SetRowCellValue(2, view.Columns[0], true);
                view.SetRowCellValue(0, view.Columns[0], true);
                buttons["Save"].PerformClick();
                // The closing message saves the text last drawn, so the lookup is given time to draw.
                Ui.WaitFor(() =>
                {
                    EventAggregator.Instance.Publish(new ApplicationClosingMessage());
                    return Properties.Settings.Default.SelectedControlProcessors == "CP6001, CP6003";
                });

                fixture.Find<SimpleButton>("refreshButton").PerformClick();
                // Refresh reloads the grid for the two new choices, 11 rows each.
                Ui.WaitFor(() => fixture.Rows.Count == 11 + 11);
            });
        }

        [Fact]
        public void ToolBar_SearchesExpandsAndCollapsesTheGrid()
        {
            Ui.Run(() =>
            {
                var rows = fixture.Rows.Cast<FlatDataSet>().ToList();
                var view = fixture.Grid.MainView;
                // The search uses the compound:block form. CompoundBlock keeps the same pair
                // joined by a pipe, so the check below swaps the colon for a pipe.
                var search = rows[0].CompoundName + ":" + rows[0].BlockName;

                fixture.Find<TextBox>("searchTextBox").Text = search;
                var found = Enumerable.Range(0, view.DataRowCount).Select(h => ((FlatDataSet)view.GetRow(h)).CompoundBlock).ToList();
                Assert.Contains(rows[0].CompoundBlock, found);
                Assert.All(found, text => Assert.Contains(search.Replace(':', '|'), text));
                fixture.Find<TextBox>("searchTextBox").Text = "";

                fixture.Find<SimpleButton>("expandAllButton").PerformClick();
                // Fully expanded, RowCount counts every data row plus one group row per distinct
                // processor and compound pair plus one per processor.
                Assert.Equal(rows.Count + rows.Select(r => r.ControlProcessorName + "|" + r.CompoundName).Distinct().Count()
                    + rows.Select(r => r.ControlProcessorName).Distinct().Count(), view.RowCount);
                fixture.Find<SimpleButton>("collapseAllButton").PerformClick();
                // Collapsed, only the processor group rows remain visible.
                Assert.Equal(rows.Select(r => r.ControlProcessorName).Distinct().Count(), view.RowCount);
            });
        }

        [Fact]
        public void ErrorList_CollectsErrorsBehindTheButton_CopiesAndClears()
        {
            Ui.Run(() =>
            {
                var errorButton = fixture.Find<SimpleButton>("errorButton");
                var errors = ExceptionHandler.Instance.ErrorMessages;
                var expected = new[] { "Thrown on the UI thread.", "Published by a worker." };
                // A control that throws while it paints, which the message loop dispatches.
                var failing = new Panel { Dock = DockStyle.Bottom };
                failing.Paint += (sender, e) =>
                {
                    // The panel removes itself before throwing, so the paint error is raised once
                    // and the form can keep painting.
                    fixture.View.Controls.Remove(failing);
                    throw new InvalidOperationException(expected[0]);
                };
                fixture.View.Controls.Add(failing);
                failing.BringToFront();
                // The second error comes from a worker thread, so both routes into ErrorMessages
                // are covered.
                Task.Run(() => EventAggregator.Instance.Publish(new ErrorMessage(expected[1])));
                Ui.WaitFor(() =>
                {
                    // The list is read under its own lock, because the worker's message may be
                    // added while this check runs.
                    lock (errors)
                    {
                        return errorButton.Visible && expected.All(text => errors.Any(m => m.Message == text));
                    }
                });

                errorButton.PerformClick();
                // The stub FlyoutPanel turns its buttons into plain WinForms Buttons, which is why
                // they are looked up as Button by caption.
                var buttons = Ui.All(fixture.View.ErrorFlyoutPanel).OfType<Button>().ToDictionary(b => b.Text);
                buttons["Copy"].PerformClick();
                var copied = Clipboard.GetText();
                // Each copied message is preceded by a tab, so every expected text is looked for
                // with the tab in front.
                Assert.All(expected, text => Assert.Contains("\t" + text, copied));
                buttons["Clear"].PerformClick();
                Ui.WaitFor(() => !errorButton.Visible);
                Assert.Empty(errors);
            });
        }

        [Fact]
        public void OpenInFoxView_StartsPrefWithTheDisplayManagerAndTheChosenRow()
        {
            var row = new FlatDataSet { CompoundName = "REACTOR", BlockName = "TIC201", BlockTypeName = "PID" };
            // pref.exe is copied into a new folder, and the test expects pref.log in that same
            // folder once FOXSYS32 points there.
            var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            var log = Path.Combine(folder, "pref.log");
            File.Copy(Path.Combine(HomeViewFixture.Root, "stubs/foxview/pref.exe"), Path.Combine(folder, "pref.exe"));
            string error = null;
            Action<ErrorMessage> onError = e => error = e.Message;
            EventAggregator.Instance.Subscribe(onError);
            // A request while the worker is busy is ignored, so it is given time to finish.
            void LetTheWorkerFinish()
            {
                var until = DateTime.Now.AddSeconds(0.5);
                Ui.WaitFor(() => DateTime.Now > until);
            }

            Ui.Run(() =>
            {
                var openButton = fixture.Find<SimpleButton>("openFoxViewButton");
                // The form must have loaded the saved display manager and received a selection
                // before the open button becomes usable.
                Ui.WaitFor(() => fixture.View.SelectDisplayManager.GetSelectedDisplayManager() == "DM02");
                EventAggregator.Instance.Publish(new SelectionChangedMessage(row));
                Ui.WaitFor(() => openButton.Enabled);

                openButton.PerformClick();
                Ui.WaitFor(() => error != null);
                Assert.Equal("Missing environment variable FOXSYS32.", error);

                LetTheWorkerFinish();
                Environment.SetEnvironmentVariable("FOXSYS32", folder);
                openButton.PerformClick();
                // The display manager is the one chosen when the request was made.
                fixture.Find<ComboBoxEdit>("comboBoxEdit").SelectedIndex = 3;
                Ui.WaitFor(() => File.Exists(log) && File.ReadAllLines(log).Length == 1);
                LetTheWorkerFinish();
                EventAggregator.Instance.Publish(new OpenCompoundInFoxViewMessage(row));
                Ui.WaitFor(() => File.ReadAllLines(log).Length == 2);
                // A block request opens "compound:block" with its type. A compound request opens
                // only the compound as CMP, with the newly chosen DM03.
                Assert.Equal(new[] { "-DM02 dmcmd stddisp REACTOR:TIC201 PID", "-DM03 dmcmd stddisp REACTOR CMP" }, File.ReadAllLines(log));

                error = null;
                // A quote in the block name is refused before pref runs, and an error is published
                // instead.
                row.BlockName = "TIC\"201";
                LetTheWorkerFinish();
                EventAggregator.Instance.Publish(new OpenBlockInFoxViewMessage(row));
                Ui.WaitFor(() => error != null);
                Assert.Equal("Invalid compound or block name.", error);
            });
            // The handler is removed outside Ui.Run so the shared aggregator does not keep it for
            // later tests.
            EventAggregator.Instance.Unsubscribe(onError);
        }
    }
}
