// Stand-in for the Infragistics UltraToolbarsManager and its tools (Infragistics.Win.UltraWinToolbars),
// used by the test selection dialog DotNetTestSelectionUI. Only the context menus are kept: a popup
// menu tool becomes a ContextMenuStrip of the control it is set on.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars {
	public enum ToolbarStyle { OfficeXP }
	public enum DockedPosition { Left, Right, Top, Bottom }

	public class UltraToolbarsManager : Component, ISupportInitialize {
		// The popup menu tool key of each control that has a context menu.
		private readonly Dictionary<Control, string> contextMenuKeys = new Dictionary<Control, string>();
		private readonly List<ContextMenuStrip> contextMenus = new List<ContextMenuStrip>();

		public UltraToolbarsManager(IContainer container) {
			container.Add(this);
		}

		public event ToolClickEventHandler ToolClick;

		public ToolsCollection Tools { get; } = new ToolsCollection();
		public Control DockWithinContainer { get; set; }
		public int DesignerFlags { get; set; }
		public int ShowFullMenusDelay { get; set; }
		public Color ImageTransparentColor { get; set; }
		public ToolbarStyle Style { get; set; }

		/// <summary>
		/// Gives the control the popup menu tool named key as its context menu. The menu is built
		/// each time it opens, because the designer calls this before the tools are added and the
		/// dialog changes Visible and Enabled later. The shortcuts of the menu's tools work while
		/// the control has focus.
		/// </summary>
		public void SetContextMenuUltra(Control control, string key) {
			if(!this.contextMenuKeys.ContainsKey(control)) {
				ContextMenuStrip menu = new ContextMenuStrip();
				menu.Opening += delegate(object sender, CancelEventArgs e) {
					this.FillMenu(menu, this.contextMenuKeys[control]);
				};
				control.ContextMenuStrip = menu;
				control.KeyDown += delegate(object sender, KeyEventArgs e) {
					this.RunShortcut(this.contextMenuKeys[control], e);
				};
				this.contextMenus.Add(menu);
			}
			this.contextMenuKeys[control] = key;
		}

		void ISupportInitialize.BeginInit() {
		}

		void ISupportInitialize.EndInit() {
		}

		protected override void Dispose(bool disposing) {
			if(disposing) {
				foreach(ContextMenuStrip menu in this.contextMenus) menu.Dispose();
			}
			base.Dispose(disposing);
		}

		// Each item shows the root tool's SharedProps; a separator goes before an item marked
		// IsFirstInGroup unless nothing visible comes before it.
		private void FillMenu(ContextMenuStrip menu, string key) {
			menu.Items.Clear();
			PopupMenuTool popup = (PopupMenuTool)this.Tools[key];

			bool anyVisible = false;
			foreach(ToolBase tool in popup.Tools.List) {
				SharedProps props = this.Tools[tool.Key].SharedProps;
				if(!props.Visible) continue;

				if(tool.InstanceProps.IsFirstInGroup && anyVisible) menu.Items.Add(new ToolStripSeparator());
				ToolStripMenuItem item = new ToolStripMenuItem(props.Caption, props.AppearancesSmall.Appearance.Image as Image);
				item.Enabled = props.Enabled;
				if(props.Shortcut != Shortcut.None) {
					item.ShortcutKeyDisplayString = TypeDescriptor.GetConverter(typeof(Keys)).ConvertToString((Keys)props.Shortcut);
				}
				ToolBase clickedTool = tool;
				item.Click += delegate(object sender, EventArgs e) {
					this.OnToolClick(clickedTool);
				};
				menu.Items.Add(item);
				anyVisible = true;
			}
		}

		private void RunShortcut(string key, KeyEventArgs e) {
			PopupMenuTool popup = (PopupMenuTool)this.Tools[key];

			foreach(ToolBase tool in popup.Tools.List) {
				SharedProps props = this.Tools[tool.Key].SharedProps;
				if(props.Shortcut != Shortcut.None && (Keys)props.Shortcut == e.KeyData && props.Visible && props.Enabled) {
					e.Handled = true;
					this.OnToolClick(tool);
					return;
				}
			}
		}

		private void OnToolClick(ToolBase tool) {
			if(this.ToolClick != null) this.ToolClick(this, new ToolClickEventArgs(tool));
		}
	}

	/// <summary>
	/// The tools of the manager (the root tools, which hold the SharedProps) or of a popup menu.
	/// </summary>
	public class ToolsCollection {
		internal readonly List<ToolBase> List = new List<ToolBase>();

		internal ToolsCollection() {
		}

		// The tool with the key; null when there is none.
		public ToolBase this[string key] {
			get { return this.List.Find(delegate(ToolBase tool) { return tool.Key == key; }); }
		}

		public void AddRange(ToolBase[] tools) {
			this.List.AddRange(tools);
		}
	}

	public abstract class ToolBase {
		protected ToolBase(string key) {
			this.Key = key;
		}

		public string Key { get; private set; }
		public SharedProps SharedProps { get; } = new SharedProps();
		public InstanceProps InstanceProps { get; } = new InstanceProps();
	}

	public class ButtonTool : ToolBase {
		public ButtonTool(string key) : base(key) {
		}
	}

	public class PopupMenuTool : ToolBase {
		public PopupMenuTool(string key) : base(key) {
		}

		public ToolsCollection Tools { get; } = new ToolsCollection();
	}

	/// <summary>
	/// What every instance of a tool shows; the menus read it from the root tool with the same key.
	/// </summary>
	public class SharedProps {
		public string Caption { get; set; }
		public string Category { get; set; }
		public Shortcut Shortcut { get; set; }
		public bool Visible { get; set; } = true;
		public bool Enabled { get; set; } = true;
		public ToolAppearances AppearancesSmall { get; } = new ToolAppearances();
	}

	public class ToolAppearances {
		public Appearance Appearance { get; set; } = new Appearance();
	}

	/// <summary>
	/// What belongs to one instance of a tool, such as its place in a popup menu.
	/// </summary>
	public class InstanceProps {
		public bool IsFirstInGroup { get; set; }
	}

	public class ToolClickEventArgs : EventArgs {
		internal ToolClickEventArgs(ToolBase tool) {
			this.Tool = tool;
		}

		public ToolBase Tool { get; private set; }
	}

	public delegate void ToolClickEventHandler(object sender, ToolClickEventArgs e);

	/// <summary>
	/// A docking area for toolbars. The dialog has no toolbars, so it stays empty at its edge.
	/// </summary>
	public class UltraToolbarsDockArea : Control {
		private DockedPosition dockedPosition;

		public DockedPosition DockedPosition {
			get { return this.dockedPosition; }
			set {
				this.dockedPosition = value;
				switch(value) {
					case DockedPosition.Left: this.Dock = DockStyle.Left; break;
					case DockedPosition.Right: this.Dock = DockStyle.Right; break;
					case DockedPosition.Top: this.Dock = DockStyle.Top; break;
					case DockedPosition.Bottom: this.Dock = DockStyle.Bottom; break;
				}
			}
		}

		public UltraToolbarsManager ToolbarsManager { get; set; }
	}
}
