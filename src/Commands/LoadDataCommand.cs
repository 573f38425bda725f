/*
 * Loads the flat data set for the selected control processors on a BackgroundWorker and pushes it
 * into the home view's grid. The first load starts automatically once both the main-form-displayed
 * and control-processors-loaded messages have arrived, in either order; later loads run when
 * Execute is called. While a load runs, the command is disabled, its image is cleared and its text
 * shows a busy caption. Completion restores all three, and a failure is published as an
 * ErrorMessage.
 */
using CydaVik.Events;
using CydaVik.Services;
using CydaVik.Views;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace CydaVik.Commands
{
    public class LoadDataCommand : CommandBase
    {
        private const string BusyText = "Loading...";
        private const string DefaultText = "Refresh Compounds and Blocks";
        /// <summary>
        /// These three flags gate the automatic first load in TriggerExecute; dataLoaded is set
        /// only after a successful load, so a failed first load leaves it false.
        /// </summary>
        private bool controlProcessorsLoaded;
        private bool dataLoaded;
        private bool formDisplayed;

        private readonly IHomeView view;
        private readonly IAimApiService service = new AimApiService();
        private readonly BackgroundWorker worker = new BackgroundWorker();

        public LoadDataCommand(IHomeView view)
        {
            this.view = view;

            Enabled = true;
            ImageIndex = 0;
            Text = DefaultText;

            worker.DoWork += GetFlatDataSource;
            worker.RunWorkerCompleted += GetFlatDataSourceCompleted;

            EventAggregator.Instance.Subscribe<MainFormDisplayedMessage>(OnMainFormDisplayed);
            EventAggregator.Instance.Subscribe<ControlProcessorsLoadedMessage>(OnControlProcessorsLoaded);
        }

        public override void Execute()
        {
            // A request made while a load is running is dropped rather than queued, since
            // RunWorkerAsync on a busy worker throws.
            if (worker.IsBusy) { return; }

            Enabled = false;
            ImageIndex = -1;
            Text = BusyText;

            // The selection is read here on the calling thread and passed in an anonymous object,
            // so the worker code never touches the view.
            worker.RunWorkerAsync(new
            {
                checkedItems = view.SelectControlProcessors.GetSelectedControlProcessors()
            });
        }

        private void GetFlatDataSource(object sender, DoWorkEventArgs e)
        {
            // dynamic is needed to read the anonymous object's member. ToList forces the service
            // query to run here on the worker thread rather than lazily later.
            dynamic argument = e.Argument;
            e.Result = service.GetFlatDataSet((IEnumerable<Models.ControlProcessor>)argument.checkedItems).ToList();
        }

        private void GetFlatDataSourceCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // On failure the error is published and the idle state restored, but the grid keeps
            // its previous data and dataLoaded stays unchanged.
            if (e.Error != null)
            {
                EventAggregator.Instance.Publish(new ErrorMessage(e.Error));
                Text = DefaultText;
                ImageIndex = 0;
                Enabled = true;
                return;
            }

            // When the worker was started from a thread with a synchronization context, such as
            // the UI thread, RunWorkerCompleted is raised back on that thread, so the grid can be
            // updated here.
            view.FlatDataSetGrid.UpdateDataSource((IEnumerable<Models.FlatDataSet>)e.Result);

            dataLoaded = true;
            Text = DefaultText;
            ImageIndex = 0;
            Enabled = true;
        }

        private void OnControlProcessorsLoaded(ControlProcessorsLoadedMessage e)
        {
            controlProcessorsLoaded = true;
            TriggerExecute();
        }

        private void OnMainFormDisplayed(MainFormDisplayedMessage e)
        {
            formDisplayed = true;
            TriggerExecute();
        }

        private void TriggerExecute()
        {
            if (controlProcessorsLoaded && formDisplayed && !dataLoaded)
            {
                Execute();
            }
        }
    }
}
