/*
 * Checks that a command raises PropertyChanged only when a value really changes, and that a null
 * Text is stored as an empty string.
 */
using System.Collections.Generic;
using CydaVik.Commands;
using Xunit;

namespace CydaVik.Tests
{
    public class CommandBaseTests
    {
        [Fact]
        public void PropertyChanged_IsRaisedOnlyOnARealChange_AndNullTextIsStoredEmpty()
        {
            var command = new ExpandAllCommand(null);
            var changed = new List<string>();
            command.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);

            command.Enabled = true;
            command.Text = null;
            command.Enabled = false;
            command.Text = "Go";
            command.Text = "Go";
            command.Text = null;
            command.ImageIndex = 2;
            command.Visible = false;
            command.ToolTip = "tip";

            // Enabled=true and the first Text=null raise nothing, so Enabled starts true and Text
            // starts empty. Setting "Go" a second time is also silent. The last null counts as a
            // change back to empty.
            Assert.Equal(new[] { "Enabled", "Text", "Text", "ImageIndex", "Visible", "ToolTip" }, changed);
            Assert.Equal(string.Empty, command.Text);
        }
    }
}
