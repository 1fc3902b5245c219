/*
 * Label whose text color follows Selected: setting it applies SelectedText or NotSelectedText, and
 * writes through the hiding ForeColor are ignored. A change to either color takes effect on the
 * next Selected assignment.
 */
using System.Drawing;
using System.Windows.Forms;
using DraroTix.Model;

namespace DraroTix.Controls {

    public class SelectableLabel : Label {

        public Color SelectedText { get; set; } = CytelioColors.Green1;

        public Color NotSelectedText { get; set; } = CytelioColors.DarkBlue3;

        bool _selected = false;

        public SelectableLabel() {
            this.RegisterAsserts();
        }

        public new bool Selected {
            get {
                return _selected;
            }
            set {
                _selected = value;
                base.ForeColor = _selected ? SelectedText : NotSelectedText;
            }
        }

        public new Color ForeColor {
            get { return base.ForeColor; }
            set {}
        }
    }
}
