// Stand-in for the Infragistics UltraStatusBar (Infragistics.Win.UltraWinStatusBar), used by the test
// selection dialog DotNetTestSelectionUI. It is a StatusStrip whose panels are status labels.
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinStatusBar {
	// Left unset (0), a panel keeps its own width; Spring panels share the rest of the bar.
	public enum PanelSizingMode { Spring = 1 }

	public class UltraStatusBar : StatusStrip {
		public UltraStatusBar() {
			this.Panels = new StatusPanelsCollection(this);
		}

		public StatusPanelsCollection Panels { get; private set; }
	}

	public class StatusPanelsCollection {
		private readonly UltraStatusBar statusBar;

		internal StatusPanelsCollection(UltraStatusBar statusBar) {
			this.statusBar = statusBar;
		}

		public UltraStatusPanel this[string key] {
			get { return (UltraStatusPanel)this.statusBar.Items[key]; }
		}

		public void AddRange(UltraStatusPanel[] panels) {
			this.statusBar.Items.AddRange(panels);
		}
	}

	/// <summary>
	/// A panel shows its Text and its Appearance's Image; Key is its name in the bar.
	/// </summary>
	public class UltraStatusPanel : ToolStripStatusLabel {
		private Appearance appearance;
		private PanelSizingMode sizingMode;

		public string Key {
			get { return this.Name; }
			set { this.Name = value; }
		}

		public Appearance Appearance {
			get { return this.appearance; }
			set {
				this.appearance = value;
				this.Image = value.Image as Image;
			}
		}

		public PanelSizingMode SizingMode {
			get { return this.sizingMode; }
			set {
				this.sizingMode = value;
				this.Spring = (value == PanelSizingMode.Spring);
			}
		}
	}
}
