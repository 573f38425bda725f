/*
 * Binds DevExpress buttons to commands: state is copied from the command at bind time, clicks call
 * Execute, and the command's PropertyChanged events push later changes back to the button. The
 * BarButtonItem overload updates directly on whichever thread raises the event, while the
 * SimpleButton overload queues each update on the control's UI thread.
 */
using System;
using System.Windows.Forms;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;

using CydaVik.Commands;

namespace CydaVik.Extensions
{
    public static class ButtonExtensions
    {
        public static void BindToCommand(this BarButtonItem button, ICommand command)
        {
            button.Enabled = command.Enabled;
            button.Caption = command.Text;
            // A true Visible maps to Always and false to Never; no other visibility state is used.
            button.Visibility = command.Visible ? BarItemVisibility.Always : BarItemVisibility.Never;

            button.ItemClick += (sender, e) => command.Execute();

            // Only Enabled, Text and Visible are handled here; any other property name, including
            // ImageIndex, is ignored by this overload.
            command.PropertyChanged += (sender, e) =>
            {
                switch (e.PropertyName)
                {
                    case nameof(ICommand.Enabled):
                        button.Enabled = command.Enabled;
                        break;

                    case nameof(ICommand.Text):
                        button.Caption = command.Text;
                        break;

                    case nameof(ICommand.Visible):
                        button.Visibility = command.Visible ? BarItemVisibility.Always : BarItemVisibility.Never;
                        break;
                }
            };
        }

        public static void BindToCommand(this SimpleButton button, ICommand command)
        {
            button.Enabled = command.Enabled;
            button.Text = command.Text;
            button.Visible = command.Visible;

            button.Click += (sender, e) => command.Execute();

            command.PropertyChanged += (sender, e) =>
            {
                // BeginInvoke needs the button's window handle to exist and returns at once;
                // values are read from the command when the queued delegate runs, not when the
                // event fired.
                button.BeginInvoke(new Action<string, SimpleButton>((pn, b) =>
                {
                    switch (pn)
                    {
                        case nameof(ICommand.Enabled):
                            b.Enabled = command.Enabled;
                            break;

                        case nameof(ICommand.ImageIndex):
                            b.ImageIndex = command.ImageIndex;
                            break;

                        case nameof(ICommand.Text):
                            b.Text = command.Text;
                            break;

                        case nameof(ICommand.Visible):
                            b.Visible = command.Visible;
                            break;
                    }
                }), e.PropertyName, button);
            };
        }
    }
}
