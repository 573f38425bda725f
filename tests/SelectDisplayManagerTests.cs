/*
 * Tests how SelectDisplayManager fills its combo box from the file named in the settings. Each
 * test writes or deletes a temporary file, shows the view through Ui.Show and waits for the load
 * to finish. The tests check the list order, the choice taken from the settings or the command
 * line, and the error for a missing file. Dispose clears the display manager set on the shared
 * Arguments and deletes the file.
 */
using System;
using System.IO;
using System.Linq;
using CydaVik.Events;
using CydaVik.Views;
using DevExpress.XtraEditors;
using Xunit;

namespace CydaVik.Tests
{
    public class SelectDisplayManagerTests : IDisposable
    {
        private readonly string file = Path.GetTempFileName();

        public SelectDisplayManagerTests()
        {
            // The settings are shared by the whole program, so each test sets the file path and
            // the saved choice again before building a view.
            Properties.Settings.Default["DisplayManagersFilePath"] = file;
            Properties.Settings.Default.SelectedDisplayManager = "DM02";
        }

        public void Dispose()
        {
            Arguments.Instance.DisplayManager = null;
            File.Delete(file);
        }

        private static ComboBoxEdit Load(SelectDisplayManager view, Func<ComboBoxEdit, bool> loaded)
        {
            // The combo box is the view's first child control. Loading starts only once the view
            // is shown, so the test waits on the given condition.
            var combo = (ComboBoxEdit)view.Controls[0];
            Ui.Show(view);
            Ui.WaitFor(() => loaded(combo));
            return combo;
        }

        [Fact]
        public void Load_ListsTheFileAfterDefault_AndPreselectsTheSavedChoice()
        {
            Ui.Run(() =>
            {
                // The double space, CRLF and bare LF all act as separators, so the file yields
                // exactly DM01, DM02 and DM03.
                File.WriteAllText(file, "DM01  DM02\r\nDM03\n");
                var view = new SelectDisplayManager();

                var combo = Load(view, c => c.Items.Count > 1);

                Assert.Equal(new[] { "(Default)", "DM01", "DM02", "DM03" }, combo.Items.Cast<string>());
                Assert.Equal("DM02", view.GetSelectedDisplayManager());
                combo.SelectedIndex = 0;
                // Choosing "(Default)" gives null from GetSelectedDisplayManager but saves the
                // text "(Default)" in the settings.
                Assert.Null(view.GetSelectedDisplayManager());
                Assert.Equal("(Default)", Properties.Settings.Default.SelectedDisplayManager);
            });
        }

        [Fact]
        public void Load_PrefersTheDisplayManagerNamedOnTheCommandLine()
        {
            Ui.Run(() =>
            {
                File.WriteAllText(file, "DM01 DM02 DM03");
                // The command-line name DM03 wins over the saved DM02.
                Arguments.Instance.DisplayManager = "DM03";
                var view = new SelectDisplayManager();

                Load(view, c => c.Items.Count > 1);

                Assert.Equal("DM03", view.GetSelectedDisplayManager());
            });
        }

        [Fact]
        public void Load_ReportsAMissingFile_AndKeepsOnlyDefault()
        {
            Ui.Run(() =>
            {
                // The temporary file is deleted so the load finds no file. Dispose's delete then
                // has nothing left to remove.
                File.Delete(file);
                string error = null;
                Action<ErrorMessage> onError = e => error = e.Message;
                EventAggregator.Instance.Subscribe(onError);
                var view = new SelectDisplayManager();

                var combo = Load(view, c => error != null);
                EventAggregator.Instance.Unsubscribe(onError);

                Assert.Equal($"Missing file \"{file}\" to identify display managers.", error);
                // Without the file only "(Default)" is listed, so no display manager is chosen.
                Assert.Equal(new[] { "(Default)" }, combo.Items.Cast<string>());
                Assert.Null(view.GetSelectedDisplayManager());
            });
        }
    }
}
