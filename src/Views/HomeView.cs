/*
 * Builds the main form and gives every command object the form itself, through which it reaches
 * the child controls by their interfaces. The form raises two messages on the event aggregator:
 * one when it is first shown and one when it begins to close.
 */
using System;
using System.Windows.Forms;
using CydaVik.Commands;
using CydaVik.Events;
using CydaVik.Extensions;
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace CydaVik.Views
{
    /// <summary>
    /// The main form: each command is bound to its button, and the search text goes to the grid.
    /// </summary>
    public partial class HomeView : XtraForm, IHomeView
    {
        public HomeView()
        {
            // This must run first, because the buttons bound below are created here.
            InitializeComponent();
            refreshButton.BindToCommand(new LoadDataCommand(this));
            expandAllButton.BindToCommand(new ExpandAllCommand(this));
            collapseAllButton.BindToCommand(new CollapseAllCommand(this));
            showFilterButton.BindToCommand(new ShowFilterCommand(this));
            openFoxViewButton.BindToCommand(new OpenFoxViewCommand(this));
            errorButton.BindToCommand(new ErrorCommand(this));
        }

        public IErrorGrid ErrorGrid => errorGrid;
        public FlyoutPanel ErrorFlyoutPanel => errorFlyoutPanel;
        public IFlatDataSetGrid FlatDataSetGrid => flatDataSetGrid;
        public ISelectControlProcessors SelectControlProcessors => selectControlProcessors;
        public ISelectDisplayManager SelectDisplayManager => selectDisplayManager;

        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            EventAggregator.Instance.Publish(new ApplicationClosingMessage());
        }

        private void OnSearchTextChanged(object sender, EventArgs e)
        {
            flatDataSetGrid.Search(searchTextBox.Text);
        }

        /// <summary>
        /// Form raises Shown only on first display, so this message goes out once, on the same
        /// event that Program uses to close the splash screen.
        /// </summary>
        private void OnShown(object sender, EventArgs e)
        {
            EventAggregator.Instance.Publish(new MainFormDisplayedMessage());
        }
    }
}
