using System;
using System.Windows.Forms;

namespace RALNOZA.QTMDotNetKernel.Dialogs {
	/// <summary>
	/// Shows what the six images of DotNetTestSelectionUI stand for. The images are read from that
	/// dialog's resources (imageList.ImageStream) and each caption is the one its bottom panel gives
	/// the image.
	/// </summary>
	public partial class Legends : System.Windows.Forms.Form {
		public Legends() {
			InitializeComponent();
		}
	}
}
