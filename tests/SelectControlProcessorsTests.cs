using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CydaVik.Events;
using CydaVik.Properties;
using CydaVik.Services;
using CydaVik.Views;
using Xunit;

namespace CydaVik.Tests
{
    /// <summary>
    /// Runs the real loading path: the CPs come from the AIM API (libaimapi.so here).
    /// </summary>
    public class SelectControlProcessorsTests
    {
        private readonly string[] names = new AimApiService().GetControlProcessors().Select(cp => cp.Name).ToArray();

        [Fact]
        public void SavedSelectionIsCheckedAgainAfterLoading()
        {
            Assert.True(names.Length >= 3);

            Assert.Equal(new[] { names[0], names[2] }, LoadSelected($"{names[2]}, {names[0].ToLower()}"));
        }

        [Fact]
        public void WithNothingCheckedEveryLoadedCpIsSelected()
        {
            Assert.NotEmpty(names);

            Assert.Equal(names, LoadSelected(""));
        }

        /// <summary>
        /// Shows the control with the saved selection, as the program does, and runs what its
        /// worker posts back on this thread until the CPs have loaded.
        /// </summary>
        private static string[] LoadSelected(string saved)
        {
            Settings.Default.SelectedControlProcessors = saved;
            var loaded = false;
            EventAggregator.Instance.Subscribe<ControlProcessorsLoadedMessage>(m => loaded = true);
            var context = SynchronizationContext.Current;
            var loop = new Loop();
            try
            {
                using (var form = new Form())
                {
                    var view = new SelectControlProcessors();
                    form.Controls.Add(view);
                    // Set after the controls exist, since making the first control installs Mono's own.
                    SynchronizationContext.SetSynchronizationContext(loop);
                    form.Show();
                    while (!loaded && loop.Work.TryTake(out var work, 10000))
                    {
                        work();
                    }
                    Assert.True(loaded);
                    return view.GetSelectedControlProcessors().Select(cp => cp.Name).ToArray();
                }
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(context);
            }
        }

        /// <summary>
        /// Queues what is posted to it (Mono's WinForms context posts to the thread that first
        /// made one, which may be another test's).
        /// </summary>
        private sealed class Loop : SynchronizationContext
        {
            public readonly BlockingCollection<Action> Work = new BlockingCollection<Action>();

            public override void Post(SendOrPostCallback d, object state) => Work.Add(() => d(state));
        }
    }
}
