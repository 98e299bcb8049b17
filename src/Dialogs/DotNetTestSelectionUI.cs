/*
 * Lets the user choose which methods of one test assembly to run and which parameters of each
 * method to include. LoadAssembly fills treeClasses with assembly, class and method nodes whose
 * Tag holds the matching registry object, and copies methods already flagged Selected into
 * treeTests. Methods reach treeTests by double-click, drag-and-drop or the context menu, and every
 * path ends in AddNewTest, which keys each test node by class full name plus method name so that a
 * method appears only once. Selecting a single test fills the input and output parameter trees,
 * and check changes are written straight back to each TestParameter, so the registry objects are
 * edited in place and nothing in this form reverts them on Cancel. Almost every handler swallows
 * its exceptions.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.Misc;
using RALNOZA.QTMDotNetKernel.Registry;
using RALNOZA.QTMDotNetKernelInterface;

namespace RALNOZA.QTMDotNetKernel.Dialogs {
	public partial class DotNetTestSelectionUI : System.Windows.Forms.Form {
		/// <summary>
		/// InitializeComponent has to run first, because LoadAssembly adds nodes to trees and reads
		/// the image constants set up by the designer code.
		/// </summary>
		public DotNetTestSelectionUI(TestAssembly testAssembly) {
			InitializeComponent();
			this.LoadAssembly(testAssembly);
		}

		private void LoadAssembly(TestAssembly testAssembly) {
			// Any exception ends loading quietly, which can leave a partly built class tree with
			// no message shown.
			try {
				this.Text = this.Text + " - " + testAssembly.Name;

				// FileInfo is used only to cut the assembly name down to its file part, so a Name
				// of "bin\Tests.dll" shows as "Tests.dll" while the form title keeps the full
				// name.
				System.IO.FileInfo fileInfo = new System.IO.FileInfo(testAssembly.Name);
				UltraTreeNode assemblyNode = this.treeClasses.Nodes.Add(fileInfo.Name);
				assemblyNode.Override.NodeAppearance.Image = IMG_ASSEMBLY;
				assemblyNode.Expanded = true;
				assemblyNode.Tag = testAssembly;

				foreach(TestClass testClass in testAssembly.Classes.Values) {
					UltraTreeNode classNode = assemblyNode.Nodes.Add(testClass.FullName);
					classNode.Override.NodeAppearance.Image = IMG_CLASS;
					classNode.Tag = testClass;

					foreach(TestMethod testMethod in testClass.Methods.Values) {
						// The key is built the same way as in AddNewTest, and SetStatus later
						// splits keys of this form on dots; the visible text is only the method
						// name.
						UltraTreeNode methodNode = classNode.Nodes.Add(testMethod.Parent.FullName + "." + testMethod.Name, testMethod.Name);
						methodNode.Override.NodeAppearance.Image = IMG_METHOD;
						methodNode.Tag = testMethod;

						// Methods marked Selected before the dialog opened are shown in the tests
						// tree from the start.
						if(testMethod.Selected)
							this.AddNewTest(methodNode);
					}
				}
			}
			catch {}
		}

		/// <summary>
		/// The class tree uses single selection, so only the first new selection matters. Assembly
		/// and class nodes show and enable "Add All Methods", and method nodes show and enable "Add
		/// Method". The tools are looked up by key and their shared properties are changed, so
		/// every instance of a tool changes with it. An empty selection throws on the index, and
		/// the exception is swallowed.
		/// </summary>
		private void treeClasses_AfterSelect(object sender, SelectEventArgs e) {
			try {
				if(e.NewSelections[0].Tag != null) {
					if(e.NewSelections[0].Tag is TestAssembly) {
						this.toolbarsManager.Tools["Add All Methods"].SharedProps.Visible = true;
						this.toolbarsManager.Tools["Add Method"].SharedProps.Visible = false;
						this.toolbarsManager.Tools["Add All Methods"].SharedProps.Enabled = true;
						this.toolbarsManager.Tools["Add Method"].SharedProps.Enabled = false;
					}
					else if(e.NewSelections[0].Tag is TestClass) {
						this.toolbarsManager.Tools["Add All Methods"].SharedProps.Visible = true;
						this.toolbarsManager.Tools["Add Method"].SharedProps.Visible = false;
						this.toolbarsManager.Tools["Add All Methods"].SharedProps.Enabled = true;
						this.toolbarsManager.Tools["Add Method"].SharedProps.Enabled = false;
					}
					else if(e.NewSelections[0].Tag is TestMethod) {
						this.toolbarsManager.Tools["Add All Methods"].SharedProps.Visible = false;
						this.toolbarsManager.Tools["Add Method"].SharedProps.Visible = true;
						this.toolbarsManager.Tools["Add All Methods"].SharedProps.Enabled = false;
						this.toolbarsManager.Tools["Add Method"].SharedProps.Enabled = true;
					}
				}
			}
			catch {}
		}

		/// <summary>
		/// Only a method node is acted on; for any other node nothing is added.
		/// </summary>
		private void AddSingleMethod() {
			try {
				if(this.treeClasses.SelectedNodes.Count > 0) {
					if(this.treeClasses.SelectedNodes[0].Tag is TestMethod) {
						this.AddNewTest(this.treeClasses.SelectedNodes[0]);
					}
				}
			}
			catch {}
		}

		/// <summary>
		/// An assembly node adds every method of each of its class children, and a class node adds
		/// its own methods. Duplicates and non-method nodes are filtered out later by AddNewTest.
		/// </summary>
		private void AddAllMethods() {
			try {
				if(this.treeClasses.SelectedNodes.Count > 0) {
					if(this.treeClasses.SelectedNodes[0].Tag is TestAssembly) {

						foreach(UltraTreeNode node in this.treeClasses.SelectedNodes[0].Nodes) {
							this.AddMethod(node);
						}
					}
					else if(this.treeClasses.SelectedNodes[0].Tag is TestClass) {
						this.AddMethod(this.treeClasses.SelectedNodes[0]);
					}
				}
			}
			catch {}
		}

		/// <summary>
		/// Every child is handed to AddNewTest, which skips methods that are already tests.
		/// </summary>
		private void AddMethod(UltraTreeNode testClassNode) {
			try {
				foreach(UltraTreeNode testMethodNode in testClassNode.Nodes) {
					this.AddNewTest(testMethodNode);
				}
			}
			catch {}
		}

		/// <summary>
		/// Dragging starts only when a selected node holds a TestMethod. The
		/// SelectedNodesCollection itself is the drag payload, and treeTests_DragDrop reads it back
		/// under its full type name.
		/// </summary>
		private void treeClasses_SelectionDragStart(object sender, System.EventArgs e) {
			try {
				if(this.treeClasses.SelectedNodes.Count>0) {
					foreach(UltraTreeNode treeNode in this.treeClasses.SelectedNodes) {
						if(treeNode.Tag is TestMethod) {
							this.DoDragDrop(this.treeClasses.SelectedNodes, DragDropEffects.Move);
						}
					}
				}
			}
			catch {}
		}

		private void treeClasses_DragOver(object sender, System.Windows.Forms.DragEventArgs e) {
			e.Effect = DragDropEffects.Move;
		}

		/// <summary>
		/// Selecting the node under the pointer on any button press lets the class context menu act
		/// on the node that was clicked. A double-click adds that node as a test.
		/// </summary>
		private void treeClasses_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
			try {
				System.Drawing.Point p = new System.Drawing.Point(e.X, e.Y);
				UltraTreeNode node = this.treeClasses.GetNodeFromPoint(p);

				if(node != null) {
					node.Selected = true;

					if(e.Clicks == 2) {
						UltraTreeNode newNode = this.AddNewTest(node);
						if(newNode != null) {
							this.treeTests.SelectedNodes.Clear();

							// bring up in-place edit box, for the name parameter
							newNode.BeginEdit();
							// dismiss the in-place editor if it is currently active
							newNode.EndEdit(false);

							// Selecting the new node raises treeTests_AfterSelect, which shows its
							// parameters and fills the status bar.
							newNode.Selected = true;
						}
					}
				}
			}
			catch {}
		}

		private void treeTests_DragEnter(object sender, System.Windows.Forms.DragEventArgs e) {
			e.Effect = DragDropEffects.Copy;
		}

		private void treeTests_DragOver(object sender, System.Windows.Forms.DragEventArgs e) {
			e.Effect = DragDropEffects.Move;
		}

		/// <summary>
		/// Each dragged node goes through AddNewTest. Selection is cleared before each newly added
		/// node is selected, so after a drop of several nodes only the last new one is selected.
		/// Nodes that were already tests return null and are skipped.
		/// </summary>
		private void treeTests_DragDrop(object sender, System.Windows.Forms.DragEventArgs e) {
			try {
				SelectedNodesCollection testUnits = (SelectedNodesCollection)e.Data.GetData("Infragistics.Win.UltraWinTree.SelectedNodesCollection");

				foreach(UltraTreeNode node in testUnits) {
					UltraTreeNode newNode = this.AddNewTest(node);

					if(newNode != null) {
						this.treeTests.SelectedNodes.Clear();

						// bring up in-place edit box, for the name parameter
						newNode.BeginEdit();
						// dismiss the in-place editor if it is currently active
						newNode.EndEdit(false);

						newNode.Selected = true;
					}
				}

				// Focus matters because DeleteTest and ResetTest do nothing unless treeTests is
				// focused.
				this.treeTests.Focus();
			}
			catch {}
		}

		/// <summary>
		/// The parameter trees are cleared first, so a multiple selection shows no parameters at
		/// all. An empty selection throws on NewSelections[0], and the message is only written to
		/// the console.
		/// </summary>
		private void treeTests_AfterSelect(object sender, SelectEventArgs e) {
			try {
				this.treeInputProperties.Nodes.Clear();
				this.treeOutputProperties.Nodes.Clear();
				if(e.NewSelections.Count > 1) return;
				this.CreateParameterTrees(e.NewSelections[0]);
				this.SetStatus(e.NewSelections[0].Key);
			}
			catch(Exception ex) {
				System.Console.WriteLine(ex.Message);
			}
		}

		/// <summary>
		/// The node's Tag must hold a TestMethod, otherwise the cast throws and the trees stay
		/// empty.
		/// </summary>
		private void CreateParameterTrees(UltraTreeNode node) {
			try {
				this.treeInputProperties.Nodes.Clear();
				this.treeOutputProperties.Nodes.Clear();

				TestMethod method = (TestMethod)node.Tag;

				foreach(TestParameter param in method.Parameters.Values) {
					UltraTreeNode parameterNode;
					// Only an IOType of exactly "Input" goes to the input tree; any other value,
					// including null, goes to the output tree.
					if(param.IOType == "Input") {
						parameterNode = this.treeInputProperties.Nodes.Add("", param.Name);
					} else {
						parameterNode = this.treeOutputProperties.Nodes.Add("", param.Name);
					}

					// A Position of -1 marks a property parameter; any other value marks a method
					// argument, and the BeforeCheck handlers use the same rule.
					if(param.Position == -1) parameterNode.Override.NodeAppearance.Image = IMG_PROPERTY;
					else parameterNode.Override.NodeAppearance.Image = IMG_ARGUMENTS;

					parameterNode.CheckedState = param.CheckedState;
					parameterNode.Tag = param;
				}
			}
			catch {}
		}

		/// <summary>
		/// A right-click on a node that is not selected replaces the selection with that node. A
		/// right-click on a node that is already selected keeps a multiple selection, so Delete or
		/// Reset acts on all of it.
		/// </summary>
		private void treeTests_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
			try {
				System.Drawing.Point p = new System.Drawing.Point(e.X, e.Y);
				UltraTreeNode node = this.treeTests.GetNodeFromPoint(p);

				if(node != null) {
					if(e.Button == MouseButtons.Right && !node.Selected) {
						this.treeTests.SelectedNodes.Clear();
						node.Selected = true;
					}

					if(e.Button == MouseButtons.Right) {
						this.toolbarsManager.SetContextMenuUltra(this.treeTests, "TestsContextMenu");
					}
				}
			}
			catch {}
		}

		/// <summary>
		/// The tooltip shows the node key, which is the full class name plus the method name.
		/// </summary>
		private void treeTests_MouseEnterElement(object sender, Infragistics.Win.UIElementEventArgs e) {
			try {
				// determine if the element that was entered is an node element
				if(e.Element is Infragistics.Win.UltraWinTree.TreeNodeUIElement) {
					Infragistics.Win.UltraWinTree.TreeNodeUIElement nodeElement = (Infragistics.Win.UltraWinTree.TreeNodeUIElement)e.Element;
					if(nodeElement.Node.Tag is RALNOZA.QTMDotNetKernel.Registry.TestMethod) {
						this.toolTip.SetToolTip(this.treeTests, nodeElement.Node.Key);
						this.toolTip.Active = true;
					}
				}
			}
			catch {}
		}

		private void treeTests_MouseLeaveElement(object sender, Infragistics.Win.UIElementEventArgs e) {
			try {
				if(e.Element is Infragistics.Win.UltraWinTree.TreeNodeUIElement) {
					this.toolTip.Active = false;
				}
			}
			catch {}
		}

		/// <summary>
		/// Sets Selected on the method even when it is already listed. It returns the new node only
		/// when one was created, and returns null for a duplicate, a non-method node or a null Tag.
		/// Example: method "Add" of class "Lib.Calc" gets the key "Lib.Calc.Add", and a second call
		/// finds that key and returns null.
		/// </summary>
		private UltraTreeNode AddNewTest(UltraTreeNode node){
			try {
				if(node.Tag != null) {
					if(node.Tag is TestMethod) {
						TestMethod testmethod = (TestMethod)node.Tag;
						testmethod.Selected = true;

						UltraTreeNode newNode = this.treeTests.GetNodeByKey(testmethod.Parent.FullName + "." + testmethod.Name);

						if(newNode == null) {
							newNode = this.treeTests.Nodes.Add(testmethod.Parent.FullName + "." + testmethod.Name, testmethod.Name);
							newNode.Override.NodeAppearance.Image = IMG_METHOD;
							newNode.Tag = testmethod;

							return newNode; // return this new node
						}
					}
				}
			}
			catch {}
			return null;
		}

		/// <summary>
		/// The name is split on dots; the last part is the method, the one before it is the class,
		/// and the rest is the namespace. Example: "Lib.Sub.Calc.Add" has length 16, so the
		/// namespace length is 16 - 4 - 3 - 2 = 7, which gives "Lib.Sub". Names with fewer than
		/// three parts, such as the "" passed by DeleteTest, leave all three panels blank.
		/// </summary>
		private void SetStatus(String fullName){
			try {
				this.statusBar.Panels["Namespace"].Text = "";
				this.statusBar.Panels["Class"].Text = "";
				this.statusBar.Panels["Method"].Text = "";

				string[] results;

				string methodName;
				string className;
				string nameSpace;

				results = fullName.Split(new char[] { '.' });
				if(results.Length > 2) {
					methodName = results[results.Length - 1];
					className = results[results.Length - 2];
					nameSpace = fullName.Substring(0, fullName.Length - className.Length - methodName.Length - 2); 

					this.statusBar.Panels["Namespace"].Text = nameSpace;
					this.statusBar.Panels["Class"].Text = className;
					this.statusBar.Panels["Method"].Text = methodName;
				}
			}
			catch{}
		}

		/// <summary>
		/// Only unchecking is guarded. An argument parameter (Position not -1) can never be
		/// unchecked, while a property parameter can be checked or unchecked freely.
		/// </summary>
		private void treeInputProperties_BeforeCheck(object sender, Infragistics.Win.UltraWinTree.BeforeCheckEventArgs e) {
			try {

				if(e.NewValue == CheckState.Unchecked) {
					TestParameter param = (TestParameter)e.TreeNode.Tag;
					if(param.Position != -1) e.Cancel = true; // the arguments parameters cannot be unchecked
				}
			}
			catch {}
		}

		/// <summary>
		/// The new check state is stored on the TestParameter, so it lasts after the tree is
		/// cleared and is rebuilt on the next selection.
		/// </summary>
		private void treeInputProperties_AfterCheck(object sender, Infragistics.Win.UltraWinTree.NodeEventArgs e) {
			try {
				TestParameter param = (TestParameter)e.TreeNode.Tag;
				param.CheckedState = e.TreeNode.CheckedState;
			}
			catch {}
		}

		/// <summary>
		/// The space bar toggles the first selected node, and any state other than Checked becomes
		/// Checked. With no selected node the index throws and the exception is swallowed.
		/// </summary>
		private void treeInputProperties_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e) {
			try {
				if(e.KeyChar == ' ') {
					if(this.treeInputProperties.SelectedNodes[0].CheckedState == CheckState.Checked) {
						this.treeInputProperties.SelectedNodes[0].CheckedState = CheckState.Unchecked;
					} else {
						this.treeInputProperties.SelectedNodes[0].CheckedState = CheckState.Checked;
					}
				}
			}
			catch {}
		}

		/// <summary>
		/// Name, parameter type and data type are always shown; value, description, unit of measure
		/// and constraints appear only when not empty, and display hint only when it is not dhNone.
		/// A null string field would throw on Length, and the tooltip would then not be updated.
		/// </summary>
		private void treeInputProperties_MouseEnterElement(object sender, Infragistics.Win.UIElementEventArgs e) {
			try {
				// determine if the element that was entered is an node element
				if(e.Element is Infragistics.Win.UltraWinTree.TreeNodeUIElement) {
					Infragistics.Win.UltraWinTree.TreeNodeUIElement nodeElement = (Infragistics.Win.UltraWinTree.TreeNodeUIElement)e.Element;
					if(nodeElement.Node.Tag is RALNOZA.QTMDotNetKernel.Registry.TestParameter) {
						TestParameter parameter = (TestParameter)nodeElement.Node.Tag;
						string toolTipText = "Name: " + parameter.Name;
						if(parameter.Position == -1) {
							toolTipText += "\nParameter Type: Property";
						} else {
							toolTipText += "\nParameter Type: Argument";
						}
						if(parameter.Value.Length > 0) {
							toolTipText += "\nValue: " + parameter.Value;
						}
						toolTipText += "\nData Type: " + parameter.DataType;
						if(parameter.Description.Length > 0) {
							toolTipText += "\nDescription: " + parameter.Description;
						}
						if(parameter.UnitOfMeasure.Length > 0) {
							toolTipText += "\nUnit of Measure: " + parameter.UnitOfMeasure;
						}
						if(parameter.DisplayHint != DisplayHints.dhNone) {
							toolTipText += "\nDisplay Hint: " + parameter.DisplayHint.ToString();
						}
						if(parameter.Constraints.Length > 0) {
							toolTipText += "\nConstraints: " + parameter.Constraints;
						}

						this.toolTip.SetToolTip(this.treeInputProperties, toolTipText);
						this.toolTip.Active = true;
					}
				}
			}
			catch {}
		}

		private void treeInputProperties_MouseLeaveElement(object sender, Infragistics.Win.UIElementEventArgs e) {
			try {
				if(e.Element is Infragistics.Win.UltraWinTree.TreeNodeUIElement) {
					this.toolTip.Active = false;
				}
			}
			catch {}
		}

		private void treeOutputProperties_BeforeCheck(object sender, Infragistics.Win.UltraWinTree.BeforeCheckEventArgs e) {
			try {
				if(e.NewValue == CheckState.Unchecked) {
					TestParameter param = (TestParameter)e.TreeNode.Tag;
					if(param.Position != -1) e.Cancel = true; // the arguments parameters cannot be unchecked
				}
			}
			catch {}
		}

		private void treeOutputProperties_AfterCheck(object sender, Infragistics.Win.UltraWinTree.NodeEventArgs e) {
			try {
				TestParameter param = (TestParameter)e.TreeNode.Tag;
				param.CheckedState = e.TreeNode.CheckedState;
			}
			catch {}
		}

		private void treeOutputProperties_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e) {
			try {
				if(e.KeyChar == ' ') {
					if(this.treeOutputProperties.SelectedNodes[0].CheckedState == CheckState.Checked) {
						this.treeOutputProperties.SelectedNodes[0].CheckedState = CheckState.Unchecked;
					} else {
						this.treeOutputProperties.SelectedNodes[0].CheckedState = CheckState.Checked;
					}
				}
			}
			catch {}
		}

		/// <summary>
		/// Builds the same tooltip as the input tree, except that lower and upper limits take the
		/// place of the value line.
		/// </summary>
		private void treeOutputProperties_MouseEnterElement(object sender, Infragistics.Win.UIElementEventArgs e) {
			try {
				// determine if the element that was entered is an node element
				if(e.Element is Infragistics.Win.UltraWinTree.TreeNodeUIElement) {
					Infragistics.Win.UltraWinTree.TreeNodeUIElement nodeElement = (Infragistics.Win.UltraWinTree.TreeNodeUIElement)e.Element;
					if(nodeElement.Node.Tag is RALNOZA.QTMDotNetKernel.Registry.TestParameter) {
						TestParameter parameter = (TestParameter)nodeElement.Node.Tag;
						string toolTipText = "Name: " + parameter.Name;
						if(parameter.Position == -1) {
							toolTipText += "\nParameter Type: Property";
						} else {
							toolTipText += "\nParameter Type: Argument";
						}
						if(parameter.LowerLimit.Length > 0) {
							toolTipText += "\nLower Limit: " + parameter.LowerLimit;
						}
						if(parameter.UpperLimit.Length > 0) {
							toolTipText += "\nUpper Limit: " + parameter.UpperLimit;
						}
						toolTipText += "\nData Type: " + parameter.DataType;
						if(parameter.Description.Length > 0) {
							toolTipText += "\nDescription: " + parameter.Description;
						}
						if(parameter.UnitOfMeasure.Length > 0) {
							toolTipText += "\nUnit of Measure: " + parameter.UnitOfMeasure;
						}
						if(parameter.DisplayHint != DisplayHints.dhNone) {
							toolTipText += "\nDisplay Hint: " + parameter.DisplayHint.ToString();
						}
						if(parameter.Constraints.Length > 0) {
							toolTipText += "\nConstraints: " + parameter.Constraints;
						}

						this.toolTip.SetToolTip(this.treeOutputProperties, toolTipText);
						this.toolTip.Active = true;
					}
				}
			}
			catch {}
		}

		private void treeOutputProperties_MouseLeaveElement(object sender, Infragistics.Win.UIElementEventArgs e) {
			try {
				if(e.Element is Infragistics.Win.UltraWinTree.TreeNodeUIElement) {
					this.toolTip.Active = false;
				}
			}
			catch {}
		}

		/// <summary>
		/// The designer gives this button DialogResult.OK and gives Cancel DialogResult.Cancel, so
		/// the caller sees the matching result after Close.
		/// </summary>
		private void btnOk_Click(object sender, System.EventArgs e) {
			this.Close();
		}

		private void btnCancel_Click(object sender, System.EventArgs e) {
			this.Close();
		}

		/// <summary>
		/// The legend form is modal and is disposed once it closes.
		/// </summary>
		private void btnLegends_Click(object sender, System.EventArgs e) {
			Legends frm = new Legends();
			frm.ShowDialog();
			frm.Dispose();
		}

		/// <summary>
		/// Tool keys are shared between the standalone tools and their context-menu instances, so
		/// "Delete" and the other keys reach the same case whichever instance was clicked.
		/// </summary>
		private void toolbarsManager_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e) {
			try {
				switch(e.Tool.Key) {
					case "Delete": {
						this.DeleteTest();
						break;
					}
					case "Reset Parameter Selection": {
						this.ResetTest();
						break;
					}
						//Test Classes
					case "Add All Methods" : {
						this.AddAllMethods();
						break;
					}
					case "Add Method": {
						this.AddSingleMethod();
						break;
					}
				}
			}
			catch {}
		}

		/// <summary>
		/// Works only while treeTests has focus, so the Del shortcut does nothing elsewhere. After
		/// a confirmation, methods with IsTestMethod set stay and trigger an error message, and all
		/// other methods are unselected and removed. Returns true once the user confirms, even when
		/// every method was kept.
		/// </summary>
		private bool DeleteTest() {
			try {
				if(!this.treeTests.Focused) {
					return false;
				}

				if(this.treeTests.SelectedNodes.Count > 0) {
					string displayText = "test";
					if(this.treeTests.SelectedNodes.Count > 1) {
						displayText = "tests";
					}
				
					DialogResult result = MessageBox.Show(this, "Do you want to delete the selected " + displayText + "?", "QSPR - Message Center", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
					if(result == DialogResult.No) return false;

					// Nodes are collected first and removed after the loop, because removing them
					// while enumerating SelectedNodes would change that collection.
					System.Collections.ArrayList adjutantTestsToRemove = new System.Collections.ArrayList();

					foreach(UltraTreeNode node in this.treeTests.SelectedNodes) {
						TestMethod method = (TestMethod)node.Tag;
						if(!method.IsTestMethod) { // method does not belong to qspr adjutant class
							method.Selected = false;
							adjutantTestsToRemove.Add(node);

							// The removed node may be the one whose parameters and status are
							// shown, so both are cleared.
							this.treeInputProperties.Nodes.Clear();
							this.treeOutputProperties.Nodes.Clear();
							this.SetStatus("");
							
						} else { // method does belong to qspr adjutant class
							MessageBox.Show(this, method.Name + " cannot be deleted.\n\nHint:\n* Method has custom attributes defined.", "QSPR - Message Center", MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
					}

					foreach(UltraTreeNode node in adjutantTestsToRemove) {
						this.treeTests.Nodes.Remove(node);
					}
					return true;
				}
			}
			catch{}
			
			return false;
		}

		/// <summary>
		/// Needs treeTests to have focus and at least one selected test, and returns false
		/// otherwise.
		/// </summary>
		private bool ResetTest() {
			try {
				if(!treeTests.Focused) {
					return false;
				}

				if(this.treeTests.SelectedNodes.Count > 0) {
					foreach(UltraTreeNode node in this.treeTests.SelectedNodes) {
						TestMethod method = (TestMethod)node.Tag;
						method.Reset();
					}

					// The parameter trees are rebuilt only for a single selection, because that is
					// the only case in which they show anything.
					if(this.treeTests.SelectedNodes.Count == 1) {
						this.CreateParameterTrees(this.treeTests.SelectedNodes[0]);
					}
					return true;
				}
			}
			catch {}

			return false;
		}
	}
}
