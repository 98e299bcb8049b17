// Stand-in for the shared types of Infragistics.Win (Appearance, its gradient and alignment enums,
// and the UIElement mouse events), used by the test selection dialog DotNetTestSelectionUI.
using System;
using System.Drawing;

namespace Infragistics.Win {
	/// <summary>
	/// Colours, alignment and image of a label, status panel, menu tool or tree node. Image is an
	/// index into the owner's ImageList or an Image.
	/// </summary>
	public class Appearance {
		private object image;

		// A tree node sets its image index when Image changes.
		internal event EventHandler ImageChanged;

		public Color BackColor { get; set; }
		public Color BackColor2 { get; set; }
		public GradientStyle BackGradientStyle { get; set; }
		public Color ForeColor { get; set; }
		public HAlign TextHAlign { get; set; }
		public VAlign TextVAlign { get; set; }

		public object Image {
			get { return this.image; }
			set {
				this.image = value;
				if(this.ImageChanged != null) this.ImageChanged(this, EventArgs.Empty);
			}
		}
	}

	// Left unset (0), the background is plain, the text left and top aligned.
	public enum GradientStyle { Vertical = 1 }
	public enum HAlign { Center = 1 }
	public enum VAlign { Middle = 1 }

	/// <summary>
	/// Element is the part of the control that the pointer entered or left; for a tree node it is a
	/// TreeNodeUIElement.
	/// </summary>
	public class UIElementEventArgs : EventArgs {
		internal UIElementEventArgs(object element) {
			this.Element = element;
		}

		public object Element { get; private set; }
	}

	public delegate void UIElementEventHandler(object sender, UIElementEventArgs e);
}
