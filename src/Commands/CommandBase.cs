/*
 * Holds the display state of a user command (enabled, visible, text, tooltip, image index) and
 * raises PropertyChanged whenever a setter actually changes a value, so bound UI can refresh.
 * Subclasses supply the action itself through Execute.
 */
using System.ComponentModel;

namespace CydaVik.Commands {

    public abstract class CommandBase : ICommand, INotifyPropertyChanged {
        /// <summary>
        /// A new command starts enabled and visible, with empty text and tooltip and an image index
        /// of -1.
        /// </summary>
        private bool enabledPrivate = true;
        private int imageIndexPrivate = -1;
        private string textPrivate = string.Empty;
        private string tooltipPrivate = string.Empty;
        private bool visiblePrivate = true;

        public CommandBase() {
        }

        public bool Enabled {
            get {
                return enabledPrivate;
            }
            set {
                // Equality guard: assigning the current value raises no event, so repeated
                // assignments of the same value notify nobody.
                if (value != enabledPrivate) {
                    enabledPrivate = value;
                    OnPropertyChanged(nameof(Enabled));
                }
            }
        }

        public int ImageIndex {
            get {
                return imageIndexPrivate;
            }
            set {
                if (value != imageIndexPrivate) {
                    imageIndexPrivate = value;
                    OnPropertyChanged(nameof(ImageIndex));
                }
            }
        }

        public string Text {
            get {
                return textPrivate;
            }
            set {
                // Null is stored as empty, so Text is never null; setting null while Text is
                // already empty raises no event.
                if (value == null) {
                    value = string.Empty;
                }
                if (value != textPrivate) {
                    textPrivate = value;
                    OnPropertyChanged(nameof(Text));
                }
            }
        }

        public string ToolTip {
            get {
                return tooltipPrivate;
            }
            set {
                // Same normalization as Text: null becomes empty before the change check.
                if (value == null) {
                    value = string.Empty;
                }
                if (value != tooltipPrivate) {
                    tooltipPrivate = value;
                    OnPropertyChanged(nameof(ToolTip));
                }
            }
        }

        public bool Visible {
            get {
                return visiblePrivate;
            }
            set {
                if (value != visiblePrivate) {
                    visiblePrivate = value;
                    OnPropertyChanged(nameof(Visible));
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// The null-conditional call makes raising with no subscribers a no-op; each setter passes
        /// its own property name via nameof.
        /// </summary>
        protected void OnPropertyChanged(string name) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        /// <summary>
        /// Derived commands implement the action; the base class checks neither Enabled nor Visible
        /// before it is called.
        /// </summary>
        public abstract void Execute();
    }
}
