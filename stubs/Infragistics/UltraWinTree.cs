// Stand-in for the Infragistics UltraTree control (Infragistics.Win.UltraWinTree), used by the test
// selection dialog DotNetTestSelectionUI. It is a System.Windows.Forms.TreeView that keeps its own
// selection list, so that Extended selection can hold several nodes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTree {
	// Left unset (0), a tree selects one node, keeps the order of adding and shows no check boxes.
	public enum SelectType { Single = 1, Extended }
	public enum SortType { Ascending = 1 }
	public enum NodeStyle { CheckBox = 1 }

	/// <summary>
	/// Settings of a tree (SelectionType, Sort, NodeStyle) or of a node (NodeAppearance).
	/// </summary>
	public class Override {
		public SelectType SelectionType { get; set; }
		public SortType Sort { get; set; }
		public NodeStyle NodeStyle { get; set; }
		public Appearance NodeAppearance { get; } = new Appearance();
	}

	public class UltraTree : TreeView, ISupportInitialize {
		private readonly TreeNodesCollection nodes;
		private readonly SelectedNodesCollection selectedNodes;
		private Override treeOverride = new Override();
		private UltraTreeNode nodeUnderPointer;
		// True while the stand-in itself moves the TreeView's selection.
		private bool selecting;

		public UltraTree() {
			this.nodes = new TreeNodesCollection(base.Nodes, this, null);
			this.selectedNodes = new SelectedNodesCollection(this, new List<UltraTreeNode>());
		}

		public new event AfterNodeSelectEventHandler AfterSelect;
		public event EventHandler SelectionDragStart;
		public new event BeforeCheckEventHandler BeforeCheck;
		public new event AfterNodeChangedEventHandler AfterCheck;
		public event UIElementEventHandler MouseEnterElement;
		public event UIElementEventHandler MouseLeaveElement;

		public new TreeNodesCollection Nodes {
			get { return this.nodes; }
		}

		public SelectedNodesCollection SelectedNodes {
			get { return this.selectedNodes; }
		}

		public Override Override {
			get { return this.treeOverride; }
			set {
				this.treeOverride = value;
				this.Sorted = (value.Sort == SortType.Ascending);
				this.CheckBoxes = (value.NodeStyle == NodeStyle.CheckBox);
			}
		}

		public UltraTreeNode GetNodeFromPoint(Point point) {
			return this.GetNodeAt(point) as UltraTreeNode;
		}

		/// <summary>
		/// Finds the node with the key at any depth; null when there is none.
		/// </summary>
		public UltraTreeNode GetNodeByKey(string key) {
			TreeNode[] found = base.Nodes.Find(key, true);
			if(found.Length == 0) return null;
			return (UltraTreeNode)found[0];
		}

		void ISupportInitialize.BeginInit() {
			this.BeginUpdate();
		}

		void ISupportInitialize.EndInit() {
			this.EndUpdate();
		}

		#region Selection

		/// <summary>
		/// Makes nodes the selection. The last node becomes the TreeView's own selected node, which
		/// it draws as selected; the others are coloured as selected here.
		/// </summary>
		internal void ChangeSelection(List<UltraTreeNode> newSelection, bool raiseAfterSelect) {
			foreach(UltraTreeNode node in this.selectedNodes.List) {
				node.BackColor = Color.Empty;
				node.ForeColor = Color.Empty;
			}
			this.selectedNodes.List.Clear();
			this.selectedNodes.List.AddRange(newSelection);
			for(int i = 0; i < newSelection.Count - 1; i++) {
				newSelection[i].BackColor = SystemColors.Highlight;
				newSelection[i].ForeColor = SystemColors.HighlightText;
			}

			this.selecting = true;
			try {
				this.SelectedNode = (newSelection.Count > 0) ? newSelection[newSelection.Count - 1] : null;
			}
			finally {
				this.selecting = false;
			}

			if(raiseAfterSelect && this.AfterSelect != null) {
				this.AfterSelect(this, new SelectEventArgs(new SelectedNodesCollection(null, new List<UltraTreeNode>(newSelection))));
			}
		}

		/// <summary>
		/// Selects node alone, or adds it to the selection when the tree is Extended and add is true.
		/// </summary>
		internal void SelectNode(UltraTreeNode node, bool add) {
			List<UltraTreeNode> newSelection = new List<UltraTreeNode>();
			if(add && this.treeOverride.SelectionType == SelectType.Extended) {
				newSelection.AddRange(this.selectedNodes.List);
			}
			if(newSelection.Contains(node)) return;
			if(newSelection.Count == 0 && this.selectedNodes.Count == 1 && this.selectedNodes[0] == node) return;

			newSelection.Add(node);
			this.ChangeSelection(newSelection, true);
		}

		internal void DeselectNode(UltraTreeNode node) {
			if(!this.selectedNodes.List.Contains(node)) return;

			List<UltraTreeNode> newSelection = new List<UltraTreeNode>(this.selectedNodes.List);
			newSelection.Remove(node);
			this.ChangeSelection(newSelection, true);
		}

		/// <summary>
		/// Drops the node and its descendants from the selection before it is removed from the tree.
		/// </summary>
		internal void DeselectRemoved(TreeNode removed) {
			List<UltraTreeNode> newSelection = new List<UltraTreeNode>();
			foreach(UltraTreeNode node in this.selectedNodes.List) {
				bool isRemoved = false;
				for(TreeNode parent = node; parent != null; parent = parent.Parent) {
					if(parent == removed) isRemoved = true;
				}
				if(!isRemoved) newSelection.Add(node);
			}
			if(newSelection.Count < this.selectedNodes.Count) {
				this.ChangeSelection(newSelection, false);
			}
		}

		// A left click selects the node under the pointer; in an Extended tree Ctrl adds it to the
		// selection or takes it out. The right button leaves the selection to the MouseDown handlers.
		protected override void OnMouseDown(MouseEventArgs e) {
			if(e.Button == MouseButtons.Left) {
				UltraTreeNode node = this.GetNodeAt(e.Location) as UltraTreeNode;
				if(node != null) {
					bool control = (Control.ModifierKeys & Keys.Control) == Keys.Control;
					if(control && node.Selected && this.treeOverride.SelectionType == SelectType.Extended) {
						this.DeselectNode(node);
					} else {
						this.SelectNode(node, control);
					}
				}
			}
			base.OnMouseDown(e);
		}

		// Only the arrow keys move the TreeView's own selection; a click, or a node being removed,
		// goes through SelectedNodes.
		protected override void OnBeforeSelect(TreeViewCancelEventArgs e) {
			if(!this.selecting && e.Action != TreeViewAction.ByKeyboard) e.Cancel = true;
			base.OnBeforeSelect(e);
		}

		protected override void OnAfterSelect(TreeViewEventArgs e) {
			base.OnAfterSelect(e);
			if(!this.selecting) this.SelectNode((UltraTreeNode)e.Node, false);
		}

		#endregion

		#region Check boxes, drag and pointer

		protected override void OnBeforeCheck(TreeViewCancelEventArgs e) {
			base.OnBeforeCheck(e);
			if(this.BeforeCheck != null) {
				BeforeCheckEventArgs args = new BeforeCheckEventArgs((UltraTreeNode)e.Node, e.Node.Checked ? CheckState.Unchecked : CheckState.Checked);
				this.BeforeCheck(this, args);
				if(args.Cancel) e.Cancel = true;
			}
		}

		protected override void OnAfterCheck(TreeViewEventArgs e) {
			base.OnAfterCheck(e);
			if(this.AfterCheck != null) this.AfterCheck(this, new NodeEventArgs((UltraTreeNode)e.Node));
		}

		// The space key toggles a check box through the dialog's KeyPress handler only, so the
		// TreeView must not toggle it as well.
		protected override void OnKeyDown(KeyEventArgs e) {
			if(e.KeyCode == Keys.Space && this.CheckBoxes) e.Handled = true;
			base.OnKeyDown(e);
		}

		protected override void OnItemDrag(ItemDragEventArgs e) {
			base.OnItemDrag(e);
			if(e.Button == MouseButtons.Left && this.SelectionDragStart != null) {
				this.SelectionDragStart(this, EventArgs.Empty);
			}
		}

		protected override void OnMouseMove(MouseEventArgs e) {
			base.OnMouseMove(e);
			UltraTreeNode node = this.GetNodeAt(e.Location) as UltraTreeNode;
			if(node != null && !node.Bounds.Contains(e.Location)) node = null;
			this.SetNodeUnderPointer(node);
		}

		protected override void OnMouseLeave(EventArgs e) {
			base.OnMouseLeave(e);
			this.SetNodeUnderPointer(null);
		}

		private void SetNodeUnderPointer(UltraTreeNode node) {
			if(node == this.nodeUnderPointer) return;

			if(this.nodeUnderPointer != null && this.MouseLeaveElement != null) {
				this.MouseLeaveElement(this, new UIElementEventArgs(new TreeNodeUIElement(this.nodeUnderPointer)));
			}
			this.nodeUnderPointer = node;
			if(node != null && this.MouseEnterElement != null) {
				this.MouseEnterElement(this, new UIElementEventArgs(new TreeNodeUIElement(node)));
				// Mono's ToolTip starts its delay only when the control raises MouseEnter, so it is
				// raised again for each node, after the handler has set that node's tooltip.
				this.OnMouseEnter(EventArgs.Empty);
			}
		}

		#endregion
	}

	public class UltraTreeNode : TreeNode {
		private readonly TreeNodesCollection nodes;

		internal UltraTreeNode(string key, string text) : base(text) {
			this.Name = key;
			this.nodes = new TreeNodesCollection(base.Nodes, null, this);
			this.Override.NodeAppearance.ImageChanged += new EventHandler(this.NodeAppearance_ImageChanged);
		}

		public new TreeNodesCollection Nodes {
			get { return this.nodes; }
		}

		public string Key {
			get { return this.Name; }
		}

		public Override Override { get; } = new Override();

		public bool Expanded {
			get { return this.IsExpanded; }
			set {
				if(value) this.Expand();
				else this.Collapse();
			}
		}

		public bool Selected {
			get {
				UltraTree tree = this.TreeView as UltraTree;
				return tree != null && tree.SelectedNodes.List.Contains(this);
			}
			set {
				UltraTree tree = this.TreeView as UltraTree;
				if(tree == null) return;
				if(value) tree.SelectNode(this, true);
				else tree.DeselectNode(this);
			}
		}

		// Setting it raises BeforeCheck, which may cancel the change, and AfterCheck.
		public CheckState CheckedState {
			get { return this.Checked ? CheckState.Checked : CheckState.Unchecked; }
			set { this.Checked = (value != CheckState.Unchecked); }
		}

		// The dialog's trees do not allow label editing, so there is no editor to bring up then.
		public new void BeginEdit() {
			if(this.TreeView != null && this.TreeView.LabelEdit) base.BeginEdit();
		}

		private void NodeAppearance_ImageChanged(object sender, EventArgs e) {
			if(this.Override.NodeAppearance.Image is int) {
				this.ImageIndex = (int)this.Override.NodeAppearance.Image;
				this.SelectedImageIndex = this.ImageIndex;
			}
		}
	}

	/// <summary>
	/// The child nodes of a tree or of a node.
	/// </summary>
	public class TreeNodesCollection : IEnumerable {
		private readonly TreeNodeCollection nodes;
		private readonly UltraTree tree;
		private readonly UltraTreeNode parent;

		internal TreeNodesCollection(TreeNodeCollection nodes, UltraTree tree, UltraTreeNode parent) {
			this.nodes = nodes;
			this.tree = tree;
			this.parent = parent;
		}

		private UltraTree Tree {
			get { return this.tree ?? (this.parent.TreeView as UltraTree); }
		}

		public UltraTreeNode Add(string text) {
			return this.Add("", text);
		}

		public UltraTreeNode Add(string key, string text) {
			UltraTreeNode node = new UltraTreeNode(key, text);
			this.nodes.Add(node);
			return node;
		}

		public void Remove(UltraTreeNode node) {
			if(this.Tree != null) this.Tree.DeselectRemoved(node);
			this.nodes.Remove(node);
		}

		public void Clear() {
			if(this.Tree != null) {
				foreach(TreeNode node in this.nodes) this.Tree.DeselectRemoved(node);
			}
			this.nodes.Clear();
		}

		public IEnumerator GetEnumerator() {
			return this.nodes.GetEnumerator();
		}
	}

	/// <summary>
	/// The selected nodes of a tree, in the order they were selected, or the new selection that
	/// AfterSelect carries. DoDragDrop registers it under its full type name, which the tests tree
	/// asks for on drop.
	/// </summary>
	public class SelectedNodesCollection : IEnumerable {
		private readonly UltraTree tree;

		internal SelectedNodesCollection(UltraTree tree, List<UltraTreeNode> list) {
			this.tree = tree;
			this.List = list;
		}

		internal List<UltraTreeNode> List { get; private set; }

		public int Count {
			get { return this.List.Count; }
		}

		public UltraTreeNode this[int index] {
			get { return this.List[index]; }
		}

		// Clearing the selection raises no AfterSelect.
		public void Clear() {
			if(this.tree != null) this.tree.ChangeSelection(new List<UltraTreeNode>(), false);
			else this.List.Clear();
		}

		public IEnumerator GetEnumerator() {
			return this.List.GetEnumerator();
		}
	}

	/// <summary>
	/// The element of a node, which MouseEnterElement and MouseLeaveElement carry.
	/// </summary>
	public class TreeNodeUIElement {
		internal TreeNodeUIElement(UltraTreeNode node) {
			this.Node = node;
		}

		public UltraTreeNode Node { get; private set; }
	}

	public class SelectEventArgs : EventArgs {
		internal SelectEventArgs(SelectedNodesCollection newSelections) {
			this.NewSelections = newSelections;
		}

		public SelectedNodesCollection NewSelections { get; private set; }
	}

	public class BeforeCheckEventArgs : CancelEventArgs {
		internal BeforeCheckEventArgs(UltraTreeNode treeNode, CheckState newValue) {
			this.TreeNode = treeNode;
			this.NewValue = newValue;
		}

		public UltraTreeNode TreeNode { get; private set; }
		public CheckState NewValue { get; private set; }
	}

	public class NodeEventArgs : EventArgs {
		internal NodeEventArgs(UltraTreeNode treeNode) {
			this.TreeNode = treeNode;
		}

		public UltraTreeNode TreeNode { get; private set; }
	}

	public delegate void AfterNodeSelectEventHandler(object sender, SelectEventArgs e);
	public delegate void BeforeCheckEventHandler(object sender, BeforeCheckEventArgs e);
	public delegate void AfterNodeChangedEventHandler(object sender, NodeEventArgs e);
}
