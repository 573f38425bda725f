using System.Collections.Generic;
using System.Windows.Forms;
using CydaVik.Events;

namespace CydaVik
{
    /// <summary>
    /// Keeps every ErrorMessage published since the start, in order, until the error list is
    /// cleared; an exception thrown on the UI thread becomes an ErrorMessage.
    /// </summary>
    public class ExceptionHandler
    {
        private static ExceptionHandler instance;

        public static ExceptionHandler Instance => instance ?? (instance = new ExceptionHandler());

        private ExceptionHandler()
        {
            EventAggregator.Instance.Subscribe<ErrorMessage>(OnErrorMessage);
            Application.ThreadException += (sender, e) => EventAggregator.Instance.Publish(new ErrorMessage(e.Exception));
        }

        /// <summary>
        /// Errors are also published from worker threads, so the list is locked while it changes.
        /// </summary>
        public List<ErrorMessage> ErrorMessages { get; } = new List<ErrorMessage>();

        private void OnErrorMessage(ErrorMessage error)
        {
            lock (ErrorMessages)
            {
                ErrorMessages.Add(error);
            }
        }
    }
}
