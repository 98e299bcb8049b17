// Stand-in for the Infragistics UltraLabel and UltraButton (Infragistics.Win.Misc), used by the test
// selection dialog DotNetTestSelectionUI.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Infragistics.Win.Misc {
	/// <summary>
	/// A label that shows its Appearance: colours, a vertical gradient from BackColor to
	/// BackColor2, and the text alignment.
	/// </summary>
	public class UltraLabel : Label {
		private Appearance appearance;

		public Appearance Appearance {
			get { return this.appearance; }
			set {
				this.appearance = value;
				this.BackColor = value.BackColor;
				this.ForeColor = value.ForeColor;
				// ContentAlignment steps by 1, 2, 4 across a row and by 1, 16, 256 down a column.
				int column = (value.TextHAlign == HAlign.Center) ? 2 : 1;
				int row = (value.TextVAlign == VAlign.Middle) ? 16 : 1;
				this.TextAlign = (ContentAlignment)(column * row);
				this.Invalidate();
			}
		}

		protected override void OnPaintBackground(PaintEventArgs e) {
			if(this.appearance != null && this.appearance.BackGradientStyle == GradientStyle.Vertical && this.Width > 0 && this.Height > 0) {
				using(LinearGradientBrush brush = new LinearGradientBrush(this.ClientRectangle, this.appearance.BackColor, this.appearance.BackColor2, LinearGradientMode.Vertical)) {
					e.Graphics.FillRectangle(brush, this.ClientRectangle);
				}
			} else {
				base.OnPaintBackground(e);
			}
		}
	}

	public class UltraButton : Button {
	}
}
