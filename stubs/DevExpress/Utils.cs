// A stand-in for DevExpress WinForms, written from the project's callers: appearances, formats,
// painting helpers and the flyout panel.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.ButtonPanel;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { Default, True, False }
    /// <summary>
    /// DevExpress's FormatType has more members, such as DateTime; this stub has only these three.
    /// </summary>
    public enum FormatType { None, Numeric, Custom }
    /// <summary>
    /// DevExpress's HorzAlignment also has Center and Far; this stub has only Default and Near.
    /// </summary>
    public enum HorzAlignment { Default, Near }

    /// <summary>With a FormatString, the text is string.Format(Format, "{0:FormatString}", value).</summary>
    public class FormatInfo
    {
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; } = "";
        public IFormatProvider Format { get; set; }

        internal string GetDisplayText(object value) => string.IsNullOrEmpty(FormatString)
            ? Convert.ToString(value) : string.Format(Format, "{0:" + FormatString + "}", value);
    }

    public class AppearanceObject
    {
        public Font Font { get; set; }
        public int FontSizeDelta { get; set; }
        public Color ForeColor { get; set; }
        public Color BackColor { get; set; }
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();

        public void FillRectangle(GraphicsCache cache, Rectangle bounds)
        {
            using (var brush = new SolidBrush(BackColor))
            {
                cache.Graphics.FillRectangle(brush, bounds);
            }
        }

        /// <summary>Gives a plain control the font and text colour set here.</summary>
        internal void ApplyTo(Control control)
        {
            var font = Font ?? control.Font;
            control.Font = new Font(font.FontFamily, font.Size + FontSizeDelta, font.Style);
            if (!ForeColor.IsEmpty)
            {
                control.ForeColor = ForeColor;
            }
        }
    }

    public class AppearanceOptions
    {
        public bool UseFont { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseBackColor { get; set; }
        public bool UseTextOptions { get; set; }
    }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
    }

    public delegate void FlyoutPanelButtonClickEventHandler(object sender, FlyoutPanelButtonClickEventArgs e);

    public class FlyoutPanelButtonClickEventArgs : EventArgs
    {
        public object Button { get; internal set; }
    }

    public class FlyoutPanelButtonOptions
    {
        public bool ShowButtonPanel { get; set; }
        public List<BaseButton> Buttons { get; } = new List<BaseButton>();
    }

    /// <summary>
    /// A panel hidden until ShowBeakForm, which shows it in a borderless popup below OwnerControl,
    /// with its buttons along the top; the popup hides again when it loses focus.
    /// </summary>
    public class FlyoutPanel : Panel
    {
        private PopupForm beakForm;

        public FlyoutPanel()
        {
            Visible = false;
        }

        public Control OwnerControl { get; set; }
        public FlyoutPanelButtonOptions OptionsButtonPanel { get; } = new FlyoutPanelButtonOptions();

        public event FlyoutPanelButtonClickEventHandler ButtonClick;

        /// <summary>
        /// This stub shows a plain rectangular popup with a one-pixel border. The DevExpress beak
        /// form also draws a beak that points at the owner control.
        /// </summary>
        public void ShowBeakForm()
        {
            if (beakForm == null)
            {
                var bar = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 32, Visible = OptionsButtonPanel.ShowButtonPanel };
                foreach (var button in OptionsButtonPanel.Buttons)
                {
                    var control = new Button { Text = button.Caption, AutoSize = true };
                    control.Click += (sender, e) => ButtonClick?.Invoke(this, new FlyoutPanelButtonClickEventArgs { Button = button });
                    bar.Controls.Add(control);
                }
                Controls.Add(bar);
                beakForm = new PopupForm { ClientSize = Size, Padding = new Padding(1) };
                beakForm.Deactivate += (sender, e) => HideBeakForm();
                Dock = DockStyle.Fill;
                beakForm.Controls.Add(this);
            }
            Visible = true;
            // Below the owner, or above it where the screen ends.
            var area = Screen.FromControl(OwnerControl).WorkingArea;
            var p = OwnerControl.PointToScreen(new Point(0, OwnerControl.Height));
            beakForm.ShowAt(new Point(Math.Min(p.X, area.Right - beakForm.Width),
                p.Y + beakForm.Height > area.Bottom ? p.Y - OwnerControl.Height - beakForm.Height : p.Y), OwnerControl);
        }

        public void HideBeakForm()
        {
            beakForm?.Hide();
        }
    }

    /// <summary>A borderless form with a thin border line, for popups.</summary>
    internal class PopupForm : Form
    {
        public PopupForm()
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
        }

        /// <summary>Moves the form, and shows it if hidden, owned by the owner's form.</summary>
        public void ShowAt(Point location, Control owner)
        {
            Location = location;
            if (!Visible)
            {
                Show(owner.FindForm());
            }
        }

        protected override void OnPaint(PaintEventArgs e) =>
            ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
    }
}

namespace DevExpress.Utils.Win
{
    public interface IPopupControl
    {
        Form PopupWindow { get; }
    }
}

namespace DevExpress.Utils.Animation
{
    public enum WaitingAnimatorType { Default, Bar }
}

namespace DevExpress.Utils.Drawing
{
    public class GraphicsCache
    {
        internal static readonly StringFormat TextFormat = new StringFormat(StringFormat.GenericTypographic)
        {
            LineAlignment = StringAlignment.Center,
            FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.MeasureTrailingSpaces | StringFormatFlags.LineLimit,
            Trimming = StringTrimming.EllipsisCharacter
        };

        public GraphicsCache(Graphics graphics)
        {
            Graphics = graphics;
        }

        public Graphics Graphics { get; }
        public CachePaint Paint { get; } = new CachePaint();

        internal void DrawString(string text, Font font, Color color, Rectangle bounds)
        {
            using (var brush = new SolidBrush(color))
            {
                Graphics.DrawString(text, font, brush, bounds, TextFormat);
            }
        }
    }

    public class CachePaint
    {
        /// <summary>Draws text with its part highlight, at index, in foreColor over backColor; flag is unused.</summary>
        public void DrawMultiColorString(GraphicsCache cache, Rectangle bounds, string text, string highlight,
            AppearanceObject appearance, Color foreColor, Color backColor, bool flag, int index)
        {
            cache.DrawString(text, appearance.Font, appearance.ForeColor, bounds);
            var g = cache.Graphics;
            var x = bounds.X + (int)g.MeasureString(text.Substring(0, index), appearance.Font, PointF.Empty, GraphicsCache.TextFormat).Width;
            var width = (int)Math.Ceiling(g.MeasureString(highlight, appearance.Font, PointF.Empty, GraphicsCache.TextFormat).Width);
            var part = Rectangle.Intersect(bounds, new Rectangle(x, bounds.Y + 1, width, bounds.Height - 2));
            using (var brush = new SolidBrush(backColor))
            {
                g.FillRectangle(brush, part);
            }
            cache.DrawString(highlight, appearance.Font, foreColor, new Rectangle(x, bounds.Y, bounds.Right - x, bounds.Height));
        }
    }
}

namespace DevExpress.LookAndFeel
{
    public class DefaultLookAndFeel : Component
    {
        public DefaultLookAndFeel(IContainer container)
        {
            container.Add(this);
        }
    }
}
