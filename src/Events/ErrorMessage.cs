/*
 * Carries an error as an application event: a message, an optional exception and the local time
 * the event was created.
 */
using System;

namespace CydaVik.Events {

    public class ErrorMessage : IApplicationEvent {
        /// <summary>
        /// Takes the text from the exception, so a null exception throws here when Message is read.
        /// </summary>
        public ErrorMessage(Exception exc) : this(exc.Message, exc) { }
        public ErrorMessage(string message) : this(message, null) { }
        public ErrorMessage(string message, Exception exc) {
            CreatedOn = DateTimeOffset.Now;
            Exception = exc;
            Message = message;
        }

        public DateTimeOffset CreatedOn { get; private set; }
        public Exception Exception { get; private set; }
        public string Message { get; private set; }
    }
}
