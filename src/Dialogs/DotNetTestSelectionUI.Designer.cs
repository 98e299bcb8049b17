namespace RALNOZA.QTMDotNetKernel.Dialogs {
    partial class DotNetTestSelectionUI {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinTree.Override _override3 = new Infragistics.Win.UltraWinTree.Override();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DotNetTestSelectionUI));
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTree.Override _override4 = new Infragistics.Win.UltraWinTree.Override();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTree.Override _override5 = new Infragistics.Win.UltraWinTree.Override();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTree.Override _override6 = new Infragistics.Win.UltraWinTree.Override();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel1 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel2 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel3 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool btnDelete = new Infragistics.Win.UltraWinToolbars.ButtonTool("Delete");
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool btnResetTestParams = new Infragistics.Win.UltraWinToolbars.ButtonTool("Reset Parameter Selection");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool utcTestsContextMenu = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("TestsContextMenu");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnDeleteTest = new Infragistics.Win.UltraWinToolbars.ButtonTool("Delete");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnResetTestParam = new Infragistics.Win.UltraWinToolbars.ButtonTool("Reset Parameter Selection");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnAddAllMethods = new Infragistics.Win.UltraWinToolbars.ButtonTool("Add All Methods");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool utcTestClassContextMenu = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("TestClassContextMenu");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnAddClassAllMethods = new Infragistics.Win.UltraWinToolbars.ButtonTool("Add All Methods");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnAddClassMethod = new Infragistics.Win.UltraWinToolbars.ButtonTool("Add Method");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnAddMethod = new Infragistics.Win.UltraWinToolbars.ButtonTool("Add Method");
            this.panelMain = new System.Windows.Forms.Panel();
            this.panelClasses = new System.Windows.Forms.Panel();
            this.treeClasses = new Infragistics.Win.UltraWinTree.UltraTree();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.panelClassesTop = new System.Windows.Forms.Panel();
            this.lblTestClasses = new Infragistics.Win.Misc.UltraLabel();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.panelTests = new System.Windows.Forms.Panel();
            this.treeTests = new Infragistics.Win.UltraWinTree.UltraTree();
            this.panelTestTop = new System.Windows.Forms.Panel();
            this.lblTests = new Infragistics.Win.Misc.UltraLabel();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.panelParameters = new System.Windows.Forms.Panel();
            this.panelOutputParam = new System.Windows.Forms.Panel();
            this.treeOutputProperties = new Infragistics.Win.UltraWinTree.UltraTree();
            this.lblOutputParameters = new Infragistics.Win.Misc.UltraLabel();
            this.splitter3 = new System.Windows.Forms.Splitter();
            this.panelInputParam = new System.Windows.Forms.Panel();
            this.treeInputProperties = new Infragistics.Win.UltraWinTree.UltraTree();
            this.lblInputParam = new Infragistics.Win.Misc.UltraLabel();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnLegends = new Infragistics.Win.Misc.UltraButton();
            this.btnCancel = new Infragistics.Win.Misc.UltraButton();
            this.statusBar = new Infragistics.Win.UltraWinStatusBar.UltraStatusBar();
            this.btnOk = new Infragistics.Win.Misc.UltraButton();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.toolbarsManager = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._DotNetTestSelectionUI_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._DotNetTestSelectionUI_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._DotNetTestSelectionUI_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._DotNetTestSelectionUI_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.panelMain.SuspendLayout();
            this.panelClasses.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeClasses)).BeginInit();
            this.panelClassesTop.SuspendLayout();
            this.panelTests.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeTests)).BeginInit();
            this.panelTestTop.SuspendLayout();
            this.panelParameters.SuspendLayout();
            this.panelOutputParam.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeOutputProperties)).BeginInit();
            this.panelInputParam.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeInputProperties)).BeginInit();
            this.panelBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.toolbarsManager)).BeginInit();
            this.SuspendLayout();
            // 
            // panelMain
            // 
            this.panelMain.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panelMain.Controls.Add(this.panelClasses);
            this.panelMain.Controls.Add(this.splitter1);
            this.panelMain.Controls.Add(this.panelTests);
            this.panelMain.Controls.Add(this.splitter2);
            this.panelMain.Controls.Add(this.panelParameters);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(0, 0);
            this.panelMain.Name = "panelMain";
            this.panelMain.Padding = new System.Windows.Forms.Padding(5);
            this.panelMain.Size = new System.Drawing.Size(872, 587);
            this.panelMain.TabIndex = 0;
            // 
            // panelClasses
            // 
            this.panelClasses.Controls.Add(this.treeClasses);
            this.panelClasses.Controls.Add(this.panelClassesTop);
            this.panelClasses.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelClasses.Location = new System.Drawing.Point(5, 5);
            this.panelClasses.Name = "panelClasses";
            this.panelClasses.Size = new System.Drawing.Size(288, 577);
            this.panelClasses.TabIndex = 0;
            // 
            // treeClasses
            // 
            this.treeClasses.AllowDrop = true;
            this.toolbarsManager.SetContextMenuUltra(this.treeClasses, "TestClassContextMenu");
            this.treeClasses.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeClasses.ImageList = this.imageList;
            this.treeClasses.Location = new System.Drawing.Point(0, 16);
            this.treeClasses.Name = "treeClasses";
            _override3.SelectionType = Infragistics.Win.UltraWinTree.SelectType.Single;
            _override3.Sort = Infragistics.Win.UltraWinTree.SortType.Ascending;
            this.treeClasses.Override = _override3;
            this.treeClasses.PathSeparator = ".";
            this.treeClasses.ShowRootLines = false;
            this.treeClasses.Size = new System.Drawing.Size(288, 561);
            this.treeClasses.TabIndex = 0;
            this.treeClasses.AfterSelect += new Infragistics.Win.UltraWinTree.AfterNodeSelectEventHandler(this.treeClasses_AfterSelect);
            this.treeClasses.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeClasses_MouseDown);
            this.treeClasses.DragOver += new System.Windows.Forms.DragEventHandler(this.treeClasses_DragOver);
            this.treeClasses.SelectionDragStart += new System.EventHandler(this.treeClasses_SelectionDragStart);
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "");
            this.imageList.Images.SetKeyName(1, "");
            this.imageList.Images.SetKeyName(2, "");
            this.imageList.Images.SetKeyName(3, "");
            this.imageList.Images.SetKeyName(4, "");
            this.imageList.Images.SetKeyName(5, "");
            // 
            // panelClassesTop
            // 
            this.panelClassesTop.Controls.Add(this.lblTestClasses);
            this.panelClassesTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelClassesTop.Location = new System.Drawing.Point(0, 0);
            this.panelClassesTop.Name = "panelClassesTop";
            this.panelClassesTop.Size = new System.Drawing.Size(288, 16);
            this.panelClassesTop.TabIndex = 0;
            // 
            // lblTestClasses
            // 
            appearance9.BackColor = System.Drawing.Color.RoyalBlue;
            appearance9.BackColor2 = System.Drawing.Color.DarkBlue;
            appearance9.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance9.ForeColor = System.Drawing.Color.White;
            appearance9.TextHAlign = Infragistics.Win.HAlign.Center;
            appearance9.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.lblTestClasses.Appearance = appearance9;
            this.lblTestClasses.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTestClasses.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTestClasses.Location = new System.Drawing.Point(0, 0);
            this.lblTestClasses.Name = "lblTestClasses";
            this.lblTestClasses.Size = new System.Drawing.Size(288, 16);
            this.lblTestClasses.TabIndex = 0;
            this.lblTestClasses.Text = "Test Classes";
            // 
            // splitter1
            // 
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Right;
            this.splitter1.Location = new System.Drawing.Point(293, 5);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 577);
            this.splitter1.TabIndex = 0;
            this.splitter1.TabStop = false;
            // 
            // panelTests
            // 
            this.panelTests.Controls.Add(this.treeTests);
            this.panelTests.Controls.Add(this.panelTestTop);
            this.panelTests.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelTests.Location = new System.Drawing.Point(296, 5);
            this.panelTests.Name = "panelTests";
            this.panelTests.Size = new System.Drawing.Size(304, 577);
            this.panelTests.TabIndex = 1;
            // 
            // treeTests
            // 
            this.treeTests.AllowDrop = true;
            this.toolbarsManager.SetContextMenuUltra(this.treeTests, "TestsContextMenu");
            this.treeTests.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeTests.HideSelection = false;
            this.treeTests.ImageList = this.imageList;
            this.treeTests.Location = new System.Drawing.Point(0, 16);
            this.treeTests.Name = "treeTests";
            _override4.SelectionType = Infragistics.Win.UltraWinTree.SelectType.Extended;
            _override4.Sort = Infragistics.Win.UltraWinTree.SortType.Ascending;
            this.treeTests.Override = _override4;
            this.treeTests.Size = new System.Drawing.Size(304, 561);
            this.treeTests.TabIndex = 0;
            this.treeTests.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeTests_DragDrop);
            this.treeTests.AfterSelect += new Infragistics.Win.UltraWinTree.AfterNodeSelectEventHandler(this.treeTests_AfterSelect);
            this.treeTests.DragEnter += new System.Windows.Forms.DragEventHandler(this.treeTests_DragEnter);
            this.treeTests.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeTests_MouseDown);
            this.treeTests.MouseEnterElement += new Infragistics.Win.UIElementEventHandler(this.treeTests_MouseEnterElement);
            this.treeTests.MouseLeaveElement += new Infragistics.Win.UIElementEventHandler(this.treeTests_MouseLeaveElement);
            this.treeTests.DragOver += new System.Windows.Forms.DragEventHandler(this.treeTests_DragOver);
            // 
            // panelTestTop
            // 
            this.panelTestTop.Controls.Add(this.lblTests);
            this.panelTestTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTestTop.Location = new System.Drawing.Point(0, 0);
            this.panelTestTop.Name = "panelTestTop";
            this.panelTestTop.Size = new System.Drawing.Size(304, 16);
            this.panelTestTop.TabIndex = 0;
            // 
            // lblTests
            // 
            appearance10.BackColor = System.Drawing.Color.RoyalBlue;
            appearance10.BackColor2 = System.Drawing.Color.DarkBlue;
            appearance10.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance10.ForeColor = System.Drawing.Color.White;
            appearance10.TextHAlign = Infragistics.Win.HAlign.Center;
            appearance10.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.lblTests.Appearance = appearance10;
            this.lblTests.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTests.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTests.Location = new System.Drawing.Point(0, 0);
            this.lblTests.Name = "lblTests";
            this.lblTests.Size = new System.Drawing.Size(304, 16);
            this.lblTests.TabIndex = 0;
            this.lblTests.Text = "Tests";
            // 
            // splitter2
            // 
            this.splitter2.Dock = System.Windows.Forms.DockStyle.Right;
            this.splitter2.Location = new System.Drawing.Point(600, 5);
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new System.Drawing.Size(3, 577);
            this.splitter2.TabIndex = 2;
            this.splitter2.TabStop = false;
            // 
            // panelParameters
            // 
            this.panelParameters.Controls.Add(this.panelOutputParam);
            this.panelParameters.Controls.Add(this.splitter3);
            this.panelParameters.Controls.Add(this.panelInputParam);
            this.panelParameters.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelParameters.Location = new System.Drawing.Point(603, 5);
            this.panelParameters.Name = "panelParameters";
            this.panelParameters.Size = new System.Drawing.Size(264, 577);
            this.panelParameters.TabIndex = 3;
            // 
            // panelOutputParam
            // 
            this.panelOutputParam.Controls.Add(this.treeOutputProperties);
            this.panelOutputParam.Controls.Add(this.lblOutputParameters);
            this.panelOutputParam.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelOutputParam.Location = new System.Drawing.Point(0, 299);
            this.panelOutputParam.Name = "panelOutputParam";
            this.panelOutputParam.Size = new System.Drawing.Size(264, 278);
            this.panelOutputParam.TabIndex = 2;
            // 
            // treeOutputProperties
            // 
            this.treeOutputProperties.AllowDrop = true;
            this.treeOutputProperties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeOutputProperties.ImageList = this.imageList;
            this.treeOutputProperties.Location = new System.Drawing.Point(0, 16);
            this.treeOutputProperties.Name = "treeOutputProperties";
            _override5.NodeStyle = Infragistics.Win.UltraWinTree.NodeStyle.CheckBox;
            _override5.Sort = Infragistics.Win.UltraWinTree.SortType.Ascending;
            this.treeOutputProperties.Override = _override5;
            this.treeOutputProperties.Size = new System.Drawing.Size(264, 262);
            this.treeOutputProperties.TabIndex = 0;
            this.treeOutputProperties.AfterCheck += new Infragistics.Win.UltraWinTree.AfterNodeChangedEventHandler(this.treeOutputProperties_AfterCheck);
            this.treeOutputProperties.BeforeCheck += new Infragistics.Win.UltraWinTree.BeforeCheckEventHandler(this.treeOutputProperties_BeforeCheck);
            this.treeOutputProperties.MouseEnterElement += new Infragistics.Win.UIElementEventHandler(this.treeOutputProperties_MouseEnterElement);
            this.treeOutputProperties.MouseLeaveElement += new Infragistics.Win.UIElementEventHandler(this.treeOutputProperties_MouseLeaveElement);
            this.treeOutputProperties.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.treeOutputProperties_KeyPress);
            // 
            // lblOutputParameters
            // 
            appearance11.BackColor = System.Drawing.Color.RoyalBlue;
            appearance11.BackColor2 = System.Drawing.Color.DarkBlue;
            appearance11.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance11.ForeColor = System.Drawing.Color.White;
            appearance11.TextHAlign = Infragistics.Win.HAlign.Center;
            appearance11.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.lblOutputParameters.Appearance = appearance11;
            this.lblOutputParameters.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblOutputParameters.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOutputParameters.Location = new System.Drawing.Point(0, 0);
            this.lblOutputParameters.Name = "lblOutputParameters";
            this.lblOutputParameters.Size = new System.Drawing.Size(264, 16);
            this.lblOutputParameters.TabIndex = 1;
            this.lblOutputParameters.Text = "Output Parameters";
            // 
            // splitter3
            // 
            this.splitter3.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter3.Location = new System.Drawing.Point(0, 296);
            this.splitter3.Name = "splitter3";
            this.splitter3.Size = new System.Drawing.Size(264, 3);
            this.splitter3.TabIndex = 1;
            this.splitter3.TabStop = false;
            // 
            // panelInputParam
            // 
            this.panelInputParam.Controls.Add(this.treeInputProperties);
            this.panelInputParam.Controls.Add(this.lblInputParam);
            this.panelInputParam.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelInputParam.Location = new System.Drawing.Point(0, 0);
            this.panelInputParam.Name = "panelInputParam";
            this.panelInputParam.Size = new System.Drawing.Size(264, 296);
            this.panelInputParam.TabIndex = 0;
            // 
            // treeInputProperties
            // 
            this.treeInputProperties.AllowDrop = true;
            this.treeInputProperties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeInputProperties.ImageList = this.imageList;
            this.treeInputProperties.Location = new System.Drawing.Point(0, 16);
            this.treeInputProperties.Name = "treeInputProperties";
            _override6.NodeStyle = Infragistics.Win.UltraWinTree.NodeStyle.CheckBox;
            _override6.Sort = Infragistics.Win.UltraWinTree.SortType.Ascending;
            this.treeInputProperties.Override = _override6;
            this.treeInputProperties.Size = new System.Drawing.Size(264, 280);
            this.treeInputProperties.TabIndex = 0;
            this.treeInputProperties.AfterCheck += new Infragistics.Win.UltraWinTree.AfterNodeChangedEventHandler(this.treeInputProperties_AfterCheck);
            this.treeInputProperties.BeforeCheck += new Infragistics.Win.UltraWinTree.BeforeCheckEventHandler(this.treeInputProperties_BeforeCheck);
            this.treeInputProperties.MouseEnterElement += new Infragistics.Win.UIElementEventHandler(this.treeInputProperties_MouseEnterElement);
            this.treeInputProperties.MouseLeaveElement += new Infragistics.Win.UIElementEventHandler(this.treeInputProperties_MouseLeaveElement);
            this.treeInputProperties.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.treeInputProperties_KeyPress);
            // 
            // lblInputParam
            // 
            appearance12.BackColor = System.Drawing.Color.RoyalBlue;
            appearance12.BackColor2 = System.Drawing.Color.DarkBlue;
            appearance12.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance12.ForeColor = System.Drawing.Color.White;
            appearance12.TextHAlign = Infragistics.Win.HAlign.Center;
            appearance12.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.lblInputParam.Appearance = appearance12;
            this.lblInputParam.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblInputParam.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInputParam.Location = new System.Drawing.Point(0, 0);
            this.lblInputParam.Name = "lblInputParam";
            this.lblInputParam.Size = new System.Drawing.Size(264, 16);
            this.lblInputParam.TabIndex = 1;
            this.lblInputParam.Text = "Input Parameters";
            // 
            // panelBottom
            // 
            this.panelBottom.BackColor = System.Drawing.Color.White;
            this.panelBottom.Controls.Add(this.label5);
            this.panelBottom.Controls.Add(this.label4);
            this.panelBottom.Controls.Add(this.label6);
            this.panelBottom.Controls.Add(this.label2);
            this.panelBottom.Controls.Add(this.label3);
            this.panelBottom.Controls.Add(this.label1);
            this.panelBottom.Controls.Add(this.btnLegends);
            this.panelBottom.Controls.Add(this.btnCancel);
            this.panelBottom.Controls.Add(this.statusBar);
            this.panelBottom.Controls.Add(this.btnOk);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Location = new System.Drawing.Point(0, 587);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(872, 59);
            this.panelBottom.TabIndex = 1;
            // 
            // label5
            // 
            this.label5.ForeColor = System.Drawing.Color.RoyalBlue;
            this.label5.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label5.ImageIndex = 4;
            this.label5.ImageList = this.imageList;
            this.label5.Location = new System.Drawing.Point(427, 3);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(112, 23);
            this.label5.TabIndex = 14;
            this.label5.Text = "Property Parameter";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            this.label4.ForeColor = System.Drawing.Color.RoyalBlue;
            this.label4.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label4.ImageIndex = 5;
            this.label4.ImageList = this.imageList;
            this.label4.Location = new System.Drawing.Point(298, 3);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(120, 23);
            this.label4.TabIndex = 13;
            this.label4.Text = "Argument Parameter";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label6
            // 
            this.label6.ForeColor = System.Drawing.Color.RoyalBlue;
            this.label6.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label6.ImageIndex = 2;
            this.label6.ImageList = this.imageList;
            this.label6.Location = new System.Drawing.Point(230, 3);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(59, 23);
            this.label6.TabIndex = 12;
            this.label6.Text = "Method";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.ForeColor = System.Drawing.Color.RoyalBlue;
            this.label2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label2.ImageIndex = 1;
            this.label2.ImageList = this.imageList;
            this.label2.Location = new System.Drawing.Point(170, 3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(51, 23);
            this.label2.TabIndex = 10;
            this.label2.Text = "Class";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            this.label3.ForeColor = System.Drawing.Color.RoyalBlue;
            this.label3.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label3.ImageIndex = 0;
            this.label3.ImageList = this.imageList;
            this.label3.Location = new System.Drawing.Point(92, 3);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(69, 23);
            this.label3.TabIndex = 9;
            this.label3.Text = "Assembly";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            this.label1.ForeColor = System.Drawing.Color.RoyalBlue;
            this.label1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label1.ImageIndex = 3;
            this.label1.ImageList = this.imageList;
            this.label1.Location = new System.Drawing.Point(2, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(81, 23);
            this.label1.TabIndex = 7;
            this.label1.Text = "Namespace";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnLegends
            // 
            this.btnLegends.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnLegends.Location = new System.Drawing.Point(600, 5);
            this.btnLegends.Name = "btnLegends";
            this.btnLegends.Size = new System.Drawing.Size(75, 23);
            this.btnLegends.TabIndex = 3;
            this.btnLegends.Text = "Legends";
            this.btnLegends.Click += new System.EventHandler(this.btnLegends_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(688, 5);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // statusBar
            // 
            this.statusBar.Location = new System.Drawing.Point(0, 36);
            this.statusBar.Name = "statusBar";
            appearance13.Image = ((object)(resources.GetObject("appearance1.Image")));
            ultraStatusPanel1.Appearance = appearance13;
            ultraStatusPanel1.Key = "Namespace";
            ultraStatusPanel1.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Spring;
            appearance14.Image = ((object)(resources.GetObject("appearance2.Image")));
            ultraStatusPanel2.Appearance = appearance14;
            ultraStatusPanel2.Key = "Class";
            ultraStatusPanel2.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Spring;
            appearance15.Image = ((object)(resources.GetObject("appearance3.Image")));
            ultraStatusPanel3.Appearance = appearance15;
            ultraStatusPanel3.Key = "Method";
            ultraStatusPanel3.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Spring;
            this.statusBar.Panels.AddRange(new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel[] {
            ultraStatusPanel1,
            ultraStatusPanel2,
            ultraStatusPanel3});
            this.statusBar.Size = new System.Drawing.Size(872, 23);
            this.statusBar.TabIndex = 2;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(776, 5);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "Ok";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // toolbarsManager
            // 
            this.toolbarsManager.DesignerFlags = 1;
            this.toolbarsManager.DockWithinContainer = this;
            this.toolbarsManager.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbarsManager.ShowFullMenusDelay = 500;
            this.toolbarsManager.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.OfficeXP;
            appearance16.Image = ((object)(resources.GetObject("appearance4.Image")));
            btnDelete.SharedProps.AppearancesSmall.Appearance = appearance16;
            btnDelete.SharedProps.Caption = "&Delete";
            btnDelete.SharedProps.Category = "Tests";
            btnDelete.SharedProps.Shortcut = System.Windows.Forms.Shortcut.Del;
            btnResetTestParams.SharedProps.Caption = "&Reset Parameter Selection";
            btnResetTestParams.SharedProps.Category = "Tests";
            utcTestsContextMenu.SharedProps.Caption = "TestsContextMenu";
            utcTestsContextMenu.SharedProps.Category = "Tests";
            btnResetTestParam.InstanceProps.IsFirstInGroup = true;
            utcTestsContextMenu.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            btnDeleteTest,
            btnResetTestParam});
            btnAddAllMethods.SharedProps.Caption = "&Add All Methods";
            btnAddAllMethods.SharedProps.Category = "TestClass";
            utcTestClassContextMenu.SharedProps.Caption = "TestClassContextMenu";
            utcTestClassContextMenu.SharedProps.Category = "TestClass";
            btnAddClassMethod.InstanceProps.IsFirstInGroup = true;
            utcTestClassContextMenu.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            btnAddClassAllMethods,
            btnAddClassMethod});
            btnAddMethod.SharedProps.Caption = "Add &Method";
            btnAddMethod.SharedProps.Category = "TestClass";
            this.toolbarsManager.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            btnDelete,
            btnResetTestParams,
            utcTestsContextMenu,
            btnAddAllMethods,
            utcTestClassContextMenu,
            btnAddMethod});
            this.toolbarsManager.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.toolbarsManager_ToolClick);
            // 
            // _DotNetTestSelectionUI_Toolbars_Dock_Area_Left
            // 
            this._DotNetTestSelectionUI_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._DotNetTestSelectionUI_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
            this._DotNetTestSelectionUI_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._DotNetTestSelectionUI_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._DotNetTestSelectionUI_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 0);
            this._DotNetTestSelectionUI_Toolbars_Dock_Area_Left.Name = "_DotNetTestSelectionUI_Toolbars_Dock_Area_Left";
            this._DotNetTestSelectionUI_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 646);
            this._DotNetTestSelectionUI_Toolbars_Dock_Area_Left.ToolbarsManager = this.toolbarsManager;
            // 
            // _DotNetTestSelectionUI_Toolbars_Dock_Area_Right
            // 
            this._DotNetTestSelectionUI_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._DotNetTestSelectionUI_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
            this._DotNetTestSelectionUI_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._DotNetTestSelectionUI_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._DotNetTestSelectionUI_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(872, 0);
            this._DotNetTestSelectionUI_Toolbars_Dock_Area_Right.Name = "_DotNetTestSelectionUI_Toolbars_Dock_Area_Right";
            this._DotNetTestSelectionUI_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 646);
            this._DotNetTestSelectionUI_Toolbars_Dock_Area_Right.ToolbarsManager = this.toolbarsManager;
            // 
            // _DotNetTestSelectionUI_Toolbars_Dock_Area_Top
            // 
            this._DotNetTestSelectionUI_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._DotNetTestSelectionUI_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
            this._DotNetTestSelectionUI_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._DotNetTestSelectionUI_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._DotNetTestSelectionUI_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._DotNetTestSelectionUI_Toolbars_Dock_Area_Top.Name = "_DotNetTestSelectionUI_Toolbars_Dock_Area_Top";
            this._DotNetTestSelectionUI_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(872, 0);
            this._DotNetTestSelectionUI_Toolbars_Dock_Area_Top.ToolbarsManager = this.toolbarsManager;
            // 
            // _DotNetTestSelectionUI_Toolbars_Dock_Area_Bottom
            // 
            this._DotNetTestSelectionUI_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._DotNetTestSelectionUI_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
            this._DotNetTestSelectionUI_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._DotNetTestSelectionUI_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._DotNetTestSelectionUI_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 646);
            this._DotNetTestSelectionUI_Toolbars_Dock_Area_Bottom.Name = "_DotNetTestSelectionUI_Toolbars_Dock_Area_Bottom";
            this._DotNetTestSelectionUI_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(872, 0);
            this._DotNetTestSelectionUI_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.toolbarsManager;
            // 
            // DotNetTestSelectionUI
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(872, 646);
            this.Controls.Add(this.panelMain);
            this.Controls.Add(this.panelBottom);
            this.Controls.Add(this._DotNetTestSelectionUI_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._DotNetTestSelectionUI_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._DotNetTestSelectionUI_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._DotNetTestSelectionUI_Toolbars_Dock_Area_Bottom);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DotNetTestSelectionUI";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "QSPR .Net Test Selection";
            this.panelMain.ResumeLayout(false);
            this.panelClasses.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeClasses)).EndInit();
            this.panelClassesTop.ResumeLayout(false);
            this.panelTests.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeTests)).EndInit();
            this.panelTestTop.ResumeLayout(false);
            this.panelParameters.ResumeLayout(false);
            this.panelOutputParam.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeOutputProperties)).EndInit();
            this.panelInputParam.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeInputProperties)).EndInit();
            this.panelBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.toolbarsManager)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.Panel panelTests;
        private System.Windows.Forms.Panel panelTestTop;
        private Infragistics.Win.Misc.UltraLabel lblTests;
        private System.Windows.Forms.Panel panelParameters;
        private System.Windows.Forms.Panel panelInputParam;
        private Infragistics.Win.Misc.UltraLabel lblInputParam;
        private System.Windows.Forms.Panel panelMain;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Splitter splitter2;
        private System.Windows.Forms.Panel panelBottom;
        private Infragistics.Win.Misc.UltraButton btnOk;
        private Infragistics.Win.Misc.UltraButton btnCancel;
        private System.Windows.Forms.Panel panelClasses;
        private System.Windows.Forms.Panel panelClassesTop;
        private Infragistics.Win.Misc.UltraLabel lblTestClasses;
        internal const int IMG_ASSEMBLY = 0;
        internal const int IMG_CLASS = 1;
        internal const int IMG_METHOD = 2;
        internal const int IMG_NAMESPACE = 3;
        internal const int IMG_PROPERTY = 4;
        internal const int IMG_ARGUMENTS = 5;
        private System.Windows.Forms.Splitter splitter3;
        private System.Windows.Forms.Panel panelOutputParam;
        private Infragistics.Win.Misc.UltraLabel lblOutputParameters;
        private Infragistics.Win.UltraWinTree.UltraTree treeClasses;
        private System.Windows.Forms.ImageList imageList;
        private Infragistics.Win.UltraWinTree.UltraTree treeOutputProperties;
        private Infragistics.Win.UltraWinTree.UltraTree treeTests;
        private Infragistics.Win.UltraWinTree.UltraTree treeInputProperties;
        private System.Windows.Forms.ToolTip toolTip;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager toolbarsManager;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _DotNetTestSelectionUI_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _DotNetTestSelectionUI_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _DotNetTestSelectionUI_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _DotNetTestSelectionUI_Toolbars_Dock_Area_Bottom;
        private Infragistics.Win.UltraWinStatusBar.UltraStatusBar statusBar;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private Infragistics.Win.Misc.UltraButton btnLegends;
       
    }
}
