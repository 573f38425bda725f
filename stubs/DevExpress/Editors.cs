// A stand-in for DevExpress WinForms, written from the project's callers: editors, buttons, the
// layout control and the splash-form controls, shown as plain Windows Forms controls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Animation;
using DevExpress.Utils.Win;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;

namespace DevExpress.XtraEditors
{
    public enum FindMode { Default, Always }
    public enum PopupFilterMode { Default, StartsWith }
    public enum LabelAutoSizeMode { None, Horizontal }

    public class XtraForm : Form { }
    public class XtraUserControl : UserControl { }
    public class SimpleButton : Button { }

    public class PanelControl : Panel
    {
        /// <summary>
        /// Only stored in this stub; a DevExpress PanelControl draws its border according to this
        /// setting.
        /// </summary>
        public new BorderStyles BorderStyle { get; set; }
    }

    /// <summary>Sizes itself to its text unless AutoSizeMode is None.</summary>
    public class LabelControl : Label
    {
        public LabelControl()
        {
            AutoSize = true;
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public new BorderStyles BorderStyle { get; set; }

        public LabelAutoSizeMode AutoSizeMode
        {
            get => AutoSize ? LabelAutoSizeMode.Horizontal : LabelAutoSizeMode.None;
            set => AutoSize = value == LabelAutoSizeMode.Horizontal;
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            Appearance.ApplyTo(this);
        }
    }

    public class PictureEdit : PictureBox
    {
        public PictureEdit()
        {
            SizeMode = PictureBoxSizeMode.Zoom;
        }

        /// <summary>
        /// These zoom, alignment and menu settings are stored but never read in this stub, unlike
        /// DevExpress, which applies them when it shows the picture.
        /// </summary>
        public RepositoryItemPictureEdit Properties { get; } = new RepositoryItemPictureEdit();

        public object EditValue
        {
            get => Image;
            set => Image = value as Image;
        }
    }

    /// <summary>
    /// A drop-down list. EditValue outlives changes of Items: after each change the item equal to
    /// it is selected again, without raising SelectedValueChanged. An item not in the list is not
    /// selected.
    /// </summary>
    public class ComboBoxEdit : ComboBox
    {
        private object editValue;
        private bool changingItems;

        public ComboBoxEdit()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            Properties = new RepositoryItemComboBox(this);
        }

        public RepositoryItemComboBox Properties { get; }

        public object EditValue
        {
            get => editValue;
            set
            {
                editValue = value;
                SelectedItem = value;
            }
        }

        public new object SelectedItem
        {
            get => base.SelectedItem;
            set
            {
                if (value != null && Items.Contains(value))
                {
                    base.SelectedItem = value;
                }
            }
        }

        internal void ChangeItems(Action change)
        {
            changingItems = true;
            try
            {
                change();
                SelectedIndex = Items.IndexOf(editValue);
            }
            finally
            {
                changingItems = false;
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            Properties.Appearance.ApplyTo(this);
        }

        protected override void OnSelectedValueChanged(EventArgs e)
        {
            if (!changingItems)
            {
                editValue = SelectedItem;
                base.OnSelectedValueChanged(e);
            }
        }
    }

    /// <summary>
    /// Shows CustomDisplayText's text, or NullValuePrompt if empty. A click opens a popup form, reused,
    /// with a find box, a close button and in Controls[2] a LayoutControl holding the View's grid.
    /// </summary>
    public class SearchLookUpEdit : Control, IPopupControl
    {
        private PopupForm popup;

        public SearchLookUpEdit()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
        }

        public RepositoryItemSearchLookUpEdit Properties { get; } = new RepositoryItemSearchLookUpEdit();
        public object EditValue { get; set; }
        public Form PopupWindow => popup;

        public event EventHandler Popup;
        public event CustomDisplayTextEventHandler CustomDisplayText;

        public void ShowPopup()
        {
            var view = Properties.View;
            if (popup == null)
            {
                var layout = new LayoutControl { Dock = DockStyle.Fill };
                layout.Controls.Add(new GridControl { Dock = DockStyle.Fill, MainView = view });
                var client = new Panel { Dock = DockStyle.Fill };
                client.Controls.Add(layout);
                var find = new TextBox { Location = new Point(4, 4), Width = Width - 36, Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
                find.TextChanged += (sender, e) => view.ApplyFindFilter(find.Text);
                var close = new Button { Text = "X", Bounds = new Rectangle(Width - 28, 3, 24, find.Height + 2), Anchor = AnchorStyles.Top | AnchorStyles.Right };
                close.Click += (sender, e) => ClosePopup();
                popup = new PopupForm { Size = new Size(Width, 300), Padding = new Padding(1, find.Height + 8, 1, 1) };
                popup.Controls.AddRange(new Control[] { find, close, client });
            }
            view.FindStartsWith = Properties.PopupFilterMode == PopupFilterMode.StartsWith;
            view.GridControl.DataSource = Properties.DataSource;
            popup.ShowAt(PointToScreen(new Point(0, Height)), this);
            Popup?.Invoke(this, EventArgs.Empty);
        }

        public void ClosePopup()
        {
            popup?.Hide();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            Properties.Appearance.ApplyTo(this);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (popup?.Visible == true)
            {
                ClosePopup();
            }
            else
            {
                ShowPopup();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // The stub shows EditValue itself as text and ignores DisplayMember and ValueMember,
            // whereas DevExpress looks the value up in DataSource and shows the DisplayMember of
            // the matching row.
            var args = new CustomDisplayTextEventArgs { DisplayText = Convert.ToString(EditValue) };
            CustomDisplayText?.Invoke(this, args);
            var prompt = string.IsNullOrEmpty(args.DisplayText);
            e.Graphics.Clear(SystemColors.Window);
            ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
            TextRenderer.DrawText(e.Graphics, prompt ? Properties.NullValuePrompt : args.DisplayText, Font,
                new Rectangle(4, 0, Width - 26, Height), prompt ? SystemColors.GrayText : ForeColor,
                TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            ControlPaint.DrawComboButton(e.Graphics, new Rectangle(Width - 20, 1, 19, Height - 2), ButtonState.Normal);
        }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { Default, NoBorder }
    public enum ButtonPredefines { Combo }
    public enum TextEditStyles { Standard, HideTextEditor }

    public class EditorButton
    {
        public EditorButton(ButtonPredefines kind)
        {
            Kind = kind;
        }

        public ButtonPredefines Kind { get; }
    }

    public delegate void CustomDisplayTextEventHandler(object sender, CustomDisplayTextEventArgs e);

    public class CustomDisplayTextEventArgs : EventArgs
    {
        public string DisplayText { get; set; }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : ISupportInitialize
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();

        /// <summary>
        /// Empty in this stub, whereas DevExpress holds back property changes between these calls
        /// and applies them at EndInit.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RepositoryItemButtonEdit : RepositoryItem
    {
        public bool AutoHeight { get; set; }
        public List<EditorButton> Buttons { get; } = new List<EditorButton>();
        public string NullText { get; set; }
        public string NullValuePrompt { get; set; }
        public bool NullValuePromptShowForEmptyValue { get; set; }
    }

    public class RepositoryItemSearchLookUpEdit : RepositoryItemButtonEdit
    {
        public object DataSource { get; set; }
        public string DisplayMember { get; set; }
        public string ValueMember { get; set; }
        public GridView View { get; set; }
        public PopupFilterMode PopupFilterMode { get; set; }
        public FindMode PopupFindMode { get; set; }
        public bool ShowClearButton { get; set; }
    }

    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        private readonly ComboBoxEdit owner;

        internal RepositoryItemComboBox(ComboBoxEdit owner)
        {
            this.owner = owner;
            Items = new ComboBoxItemCollection(owner);
        }

        public ComboBoxItemCollection Items { get; }
        /// <summary>
        /// DropDownRows and TextEditStyle are only stored here, whereas DevExpress uses them to
        /// limit the visible drop-down rows and to hide the text box.
        /// </summary>
        public int DropDownRows { get; set; }
        public bool ShowNullValuePromptWhenFocused { get; set; }
        public TextEditStyles TextEditStyle { get; set; }

        public void BeginUpdate() => owner.BeginUpdate();
        public void EndUpdate() => owner.EndUpdate();
    }

    public class ComboBoxItemCollection
    {
        private readonly ComboBoxEdit owner;

        internal ComboBoxItemCollection(ComboBoxEdit owner)
        {
            this.owner = owner;
        }

        public void Add(object item) => owner.ChangeItems(() => owner.Items.Add(item));
        public void AddRange(ICollection items) => owner.ChangeItems(() => owner.Items.AddRange(items.Cast<object>().ToArray()));
        public void Clear() => owner.ChangeItems(owner.Items.Clear);
    }

    public class RepositoryItemPictureEdit : RepositoryItem
    {
        public bool AllowFocused { get; set; }
        public BorderStyles BorderStyle { get; set; }
        public ContentAlignment PictureAlignment { get; set; }
        public bool ShowMenu { get; set; }
        public double ZoomAccelerationFactor { get; set; }
        public double ZoomPercent { get; set; }
    }
}

namespace DevExpress.XtraEditors.ButtonPanel
{
    /// <summary>A flyout panel button; the project tells them apart by Tag.</summary>
    public class BaseButton
    {
        public string Caption { get; set; }
        public object Tag { get; set; }
    }
}

namespace DevExpress.XtraLayout
{
    /// <summary>Each added control goes below the first (docked Fill), one button row tall; the text is not shown.</summary>
    public class LayoutControl : Control
    {
        public LayoutItemCollection Items { get; } = new LayoutItemCollection();

        /// <summary>
        /// The text is dropped in this stub, whereas DevExpress shows it as the item's caption
        /// beside the control.
        /// </summary>
        public LayoutControlItem AddItem(string text, Control control)
        {
            control.Dock = DockStyle.Bottom;
            control.Height = Font.Height + 16;
            Controls.Add(control);
            Items.Add(new LayoutControlItem());
            return Items[Items.Count - 1];
        }
    }

    public class LayoutControlItem
    {
        public string Name { get; set; }
    }

    public class LayoutItemCollection : List<LayoutControlItem>
    {
        /// <summary>Null if no item has that name.</summary>
        public LayoutControlItem FindByName(string name) => Find(item => item.Name == name);
    }
}

namespace DevExpress.XtraBars
{
    public enum BarItemVisibility { Always, Never }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ItemClickEventArgs : EventArgs { }

    public class BarButtonItem : Component
    {
        public string Caption { get; set; }
        public bool Enabled { get; set; } = true;
        public BarItemVisibility Visibility { get; set; }

        /// <summary>
        /// Nothing in this stub raises ItemClick, unlike DevExpress, where a click on the item
        /// raises it.
        /// </summary>
        public event ItemClickEventHandler ItemClick;
    }
}

namespace DevExpress.XtraSplashScreen
{
    public class SplashScreen : Form
    {
        public SplashScreen()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
        }
    }
}

namespace DevExpress.XtraWaitForm
{
    /// <summary>
    /// Drawn as a marquee progress bar; the caption, description and animation settings below are
    /// stored and never drawn, unlike the DevExpress panel, which shows them.
    /// </summary>
    public class ProgressPanel : ProgressBar
    {
        public ProgressPanel()
        {
            Style = ProgressBarStyle.Marquee;
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public float AnimationAcceleration { get; set; }
        public float AnimationSpeed { get; set; }
        public int BarAnimationElementThickness { get; set; }
        public BorderStyles BorderStyle { get; set; }
        public int LineAnimationElementHeight { get; set; }
        public bool ShowCaption { get; set; }
        public bool ShowDescription { get; set; }
        public bool ShowToolTips { get; set; }
        public WaitingAnimatorType WaitAnimationType { get; set; }
    }
}
