using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CydaVik.Events;
using CydaVik.Models;
using CydaVik.Views;
using DevExpress.XtraGrid;
using Xunit;

namespace CydaVik.Tests
{
    /// <summary>
    /// Starts the main form as the program does, on a UI thread of its own, on the AIM stand-in's
    /// sample plant and the sample site files, with CP6002 and CP6004 saved as chosen.
    /// </summary>
    public sealed class HomeViewFixture : IDisposable
    {
        public static readonly string Root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../.."));
        private readonly Thread thread;

        public HomeViewFixture()
        {
            Environment.SetEnvironmentVariable("AIMAPI_DATA", Path.Combine(Root, "stubs/aimapi/plant.txt"));
            Environment.SetEnvironmentVariable("FOXSYS32", null);
            Properties.Settings.Default["ControlProcessorsFilePath"] = Path.Combine(Root, "src/ControlProcessors.txt");
            Properties.Settings.Default["DisplayManagersFilePath"] = Path.Combine(Root, "src/DisplayManagers.txt");
            Properties.Settings.Default.SelectedControlProcessors = "cp6004, CP6002";
            Properties.Settings.Default.SelectedDisplayManager = "DM02";
            var shown = new ManualResetEventSlim();
            thread = new Thread(() =>
            {
                _ = ExceptionHandler.Instance;
                View = new HomeView();
                View.Shown += (sender, e) => shown.Set();
                Application.Run(View);
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(shown.Wait(TimeSpan.FromSeconds(30)));
        }

        public HomeView View { get; private set; }

        public T Find<T>(string name) where T : Control => (T)View.Controls.Find(name, true).Single();

        public T Invoke<T>(Func<T> func) => (T)View.Invoke(func);

        /// <summary>
        /// Waits until the condition, run on the UI thread, holds.
        /// </summary>
        public void WaitFor(Func<bool> condition)
        {
            for (var i = 0; !Invoke(condition); i++)
            {
                Assert.True(i < 2000, "Timed out.");
                Thread.Sleep(10);
            }
        }

        public void Dispose()
        {
            View.Invoke(new Action(View.Close));
            thread.Join();
        }
    }

    public class HomeViewTests : IClassFixture<HomeViewFixture>
    {
        private readonly HomeViewFixture fixture;

        public HomeViewTests(HomeViewFixture fixture)
        {
            this.fixture = fixture;
        }

        private IList Rows => (IList)fixture.Find<GridControl>("gridControl").DataSource;
    }
}
