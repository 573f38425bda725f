using System;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace CydaVik.Tests
{
    /// <summary>
    /// Lets a test's own thread run the messages of the controls it made until a condition holds.
    /// </summary>
    public static class Ui
    {
        public static void WaitFor(Func<bool> condition)
        {
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(watch.Elapsed < TimeSpan.FromSeconds(20), "Timed out.");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public static Form Show(Control control)
        {
            var form = new Form();
            control.Dock = DockStyle.Fill;
            form.Controls.Add(control);
            form.Show();
            return form;
        }
    }
}
