/*
 * Checks EventAggregator's delivery and removal rules on a private instance. Handlers run for the
 * exact message type only, in the order they subscribed. Unsubscribe can remove one handler, every
 * handler of one type, or all handlers.
 */
using System;
using System.Collections.Generic;
using CydaVik.Events;
using Xunit;

// The event aggregator, the exception handler and the settings are shared by the whole program,
// so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CydaVik.Tests
{
    public class EventAggregatorTests
    {
        private class DerivedErrorMessage : ErrorMessage
        {
            public DerivedErrorMessage() : base("derived") { }
        }

        /// <summary>
        /// xUnit builds a new test class instance for each test, so each test gets its own
        /// aggregator, separate from the shared EventAggregator.Instance.
        /// </summary>
        private readonly IEventAggregator aggregator = new EventAggregator();
        private readonly List<string> calls = new List<string>();

        [Fact]
        public void Publish_DeliversByExactTypeInSubscriptionOrder()
        {
            aggregator.Subscribe<ErrorMessage>(e => calls.Add("first " + e.Message));
            aggregator.Subscribe<ErrorMessage>(e => calls.Add("second " + e.Message));
            aggregator.Subscribe<MainFormDisplayedMessage>(e => calls.Add("displayed"));

            aggregator.Publish(new ErrorMessage("a"));
            aggregator.Publish(new DerivedErrorMessage());

            // The DerivedErrorMessage is not delivered to ErrorMessage subscribers, because
            // delivery matches the published type exactly.
            Assert.Equal(new[] { "first a", "second a" }, calls);
        }

        [Fact]
        public void Unsubscribe_DropsOneHandlerAllOfOneTypeOrEverything()
        {
            Action<ErrorMessage> one = e => calls.Add("one");
            aggregator.Subscribe(one);
            aggregator.Subscribe<ErrorMessage>(e => calls.Add("two"));
            aggregator.Subscribe<MainFormDisplayedMessage>(e => calls.Add("displayed"));
            aggregator.Subscribe<ApplicationClosingMessage>(e => calls.Add("closing"));

            aggregator.Unsubscribe(one);
            aggregator.Publish(new ErrorMessage("a"));
            aggregator.Unsubscribe<ErrorMessage>();
            aggregator.Publish(new ErrorMessage("b"));
            aggregator.Publish(new MainFormDisplayedMessage());
            aggregator.Unsubscribe();
            aggregator.Publish(new MainFormDisplayedMessage());
            aggregator.Publish(new ApplicationClosingMessage());

            // "a" reaches only "two" because one was removed. "b" reaches nobody after
            // Unsubscribe<ErrorMessage>. The first display message is delivered, and after
            // Unsubscribe() nothing is left to call.
            Assert.Equal(new[] { "two", "displayed" }, calls);
        }
    }
}
