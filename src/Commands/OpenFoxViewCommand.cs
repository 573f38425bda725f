/*
 * Starts pref.exe from the directory named by the FOXSYS32 environment variable to display the
 * selected grid row's compound or block. The current row comes from SelectionChangedMessage, which
 * also enables or disables the command. Execute and the open-block message request a block
 * display; the open-compound message requests a compound display. Each request captures the row
 * and the chosen display manager and hands them to a BackgroundWorker, which builds the command
 * line and starts the process. A missing variable, a quote in any value, or a start failure is
 * reported by publishing an ErrorMessage instead of throwing.
 */
using CydaVik.Events;
using CydaVik.Models;
using CydaVik.Views;
using System;
using System.Diagnostics;
using System.IO;
using System.ComponentModel;

namespace CydaVik.Commands
{
    public class OpenFoxViewCommand : CommandBase
    {
        #region Default Values

        private const string DefaultText = "Open in FoxView";

        #endregion Default Values

        private FlatDataSet selectedRow;
        private readonly IHomeView view;
        private readonly BackgroundWorker worker = new BackgroundWorker();
        private string foxSystem32;

        /// <summary>
        /// Caches the variable on first read; if it is unset the cache stays null, so each later
        /// request reads the environment again.
        /// </summary>
        private string FoxSystem32
        {
            get
            {
                if (foxSystem32 == null)
                {
                    foxSystem32 = Environment.GetEnvironmentVariable("FOXSYS32");
                }
                return foxSystem32;
            }
        }

        public OpenFoxViewCommand(IHomeView view)
        {
            this.view = view;

            Enabled = false;
            Text = DefaultText;

            worker.DoWork += OpenInFoxView;

            EventAggregator.Instance.Subscribe<OpenBlockInFoxViewMessage>(OnOpenBlockInFoxView);
            EventAggregator.Instance.Subscribe<OpenCompoundInFoxViewMessage>(OnOpenCompoundInFoxView);
            EventAggregator.Instance.Subscribe<SelectionChangedMessage>(OnSelectionChanged);
        }

        public override void Execute()
        {
            // With no selected row, or with a request already running, the call does nothing.
            if (worker.IsBusy || selectedRow == null) { return; }

            worker.RunWorkerAsync(new
            {
                openCompound = false,
                selection = selectedRow,
                displayManager = view.SelectDisplayManager.GetSelectedDisplayManager()
            });
        }

        private void OnOpenBlockInFoxView(OpenBlockInFoxViewMessage selection)
        {
            if (worker.IsBusy) { return; }

            // openCompound false makes the worker build the block form of the command line.
            worker.RunWorkerAsync(new
            {
                openCompound = false,
                selection = selectedRow,
                displayManager = view.SelectDisplayManager.GetSelectedDisplayManager()
            });
        }

        private void OnOpenCompoundInFoxView(OpenCompoundInFoxViewMessage selection)
        {
            if (worker.IsBusy) { return; }

            // openCompound true makes the worker build the compound form of the command line.
            worker.RunWorkerAsync(new
            {
                openCompound = true,
                selection = selectedRow,
                displayManager = view.SelectDisplayManager.GetSelectedDisplayManager()
            });
        }

        private void OnSelectionChanged(SelectionChangedMessage selection)
        {
            // A null row disables the command.
            selectedRow = selection.SelectedRow;
            Enabled = selectedRow != null;
        }

        private void OpenInFoxView(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread, using only the values captured in the argument plus the
            // environment variable.
            dynamic argument = e.Argument;
            var openCompound = (bool)argument.openCompound;
            var selection = (FlatDataSet)argument.selection;
            // Read on the UI thread when the request was made.
            var displayManager = (string)argument.displayManager;
            // A display manager name becomes a leading option, for example X gives -X. With none
            // selected the prefix is empty, which is why the finished argument string is trimmed.
            displayManager = displayManager != null ? string.Format("-{0}", displayManager) : string.Empty;
            var foxSystem32Path = FoxSystem32;

            // With FOXSYS32 unset, no process is started and the request ends after publishing an
            // error.
            if (foxSystem32Path == null)
            {
                EventAggregator.Instance.Publish(
                    new ErrorMessage("Missing environment variable FOXSYS32."));
                return;
            }

            try
            {
                // Every value is embedded in the command line, partly inside a double-quoted dmcmd
                // argument, so a value containing a double quote is rejected rather than allowed
                // to end or split that argument.
                if (ContainsQuote(displayManager) || ContainsQuote(selection.CompoundName)
                    || ContainsQuote(selection.BlockName) || ContainsQuote(selection.BlockTypeName))
                {
                    EventAggregator.Instance.Publish(
                        new ErrorMessage("Invalid compound or block name."));
                    return;
                }

                var psi = new ProcessStartInfo();
                // Example: display manager X, compound C, block B of type T gives -X dmcmd
                // "stddisp C:B T" for a block, and -X dmcmd "stddisp C CMP" for the compound.
                psi.Arguments = (openCompound
                    ? string.Format("{0} dmcmd \"stddisp {1} CMP\"", displayManager, selection.CompoundName)
                    : string.Format("{0} dmcmd \"stddisp {1}:{2} {3}\"", displayManager, selection.CompoundName, selection.BlockName, selection.BlockTypeName)).Trim();
                // No console window and no shell: pref.exe is started directly from the FOXSYS32
                // directory.
                psi.CreateNoWindow = true;
                psi.FileName = Path.Combine(foxSystem32Path, "pref.exe");
                psi.UseShellExecute = false;
                // The process handle is released at once; the command neither waits for pref.exe
                // nor reads its exit code. Start can return null, hence the null-conditional.
                Process.Start(psi)?.Dispose();
            }
            catch (Exception ex)
            {
                EventAggregator.Instance.Publish(
                    new ErrorMessage("Error opening FoxView.", ex));
            }
        }

        /// <summary>
        /// Null counts as quote-free, so a missing value passes this check.
        /// </summary>
        private static bool ContainsQuote(string value)
        {
            return value != null && value.IndexOf('"') >= 0;
        }
    }
}
