using System;
using System.Linq;
using System.Windows.Forms;
using CydaVik.Events;
using DevExpress.XtraEditors;

namespace CydaVik.Views
{
    /// <summary>
    /// Lists the errors kept by the exception handler, as they arrive.
    /// </summary>
    public partial class ErrorGrid : XtraUserControl, IErrorGrid
    {
        public ErrorGrid()
        {
            InitializeComponent();
            gridControl.DataSource = ExceptionHandler.Instance.ErrorMessages;
            EventAggregator.Instance.Subscribe<ErrorMessage>(OnErrorMessage);
        }

        public void Clear()
        {
            lock (ExceptionHandler.Instance.ErrorMessages)
            {
                ExceptionHandler.Instance.ErrorMessages.Clear();
            }
            gridControl.RefreshDataSource();
        }

        public void Copy()
        {
            lock (ExceptionHandler.Instance.ErrorMessages)
            {
                Clipboard.SetText(string.Join(Environment.NewLine,
                    ExceptionHandler.Instance.ErrorMessages.Select(e => $"{e.CreatedOn}\t{e.Message}")));
            }
        }

        /// <summary>
        /// Errors come from worker threads too, so the grid is refreshed on its own thread; a grid
        /// not yet shown reads the list when its handle is created.
        /// </summary>
        private void OnErrorMessage(ErrorMessage error)
        {
            if (IsHandleCreated)
            {
                BeginInvoke(new Action(gridControl.RefreshDataSource));
            }
        }
    }
}
