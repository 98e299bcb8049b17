namespace RALNOZA.QTMDotNetKernel.Dialogs {
    partial class Legends {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DotNetTestSelectionUI));
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.lblNamespace = new System.Windows.Forms.Label();
            this.lblAssembly = new System.Windows.Forms.Label();
            this.lblClass = new System.Windows.Forms.Label();
            this.lblMethod = new System.Windows.Forms.Label();
            this.lblArgument = new System.Windows.Forms.Label();
            this.lblProperty = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.SuspendLayout();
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
            // lblNamespace
            // 
            this.lblNamespace.ForeColor = System.Drawing.Color.RoyalBlue;
            this.lblNamespace.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblNamespace.ImageIndex = 3;
            this.lblNamespace.ImageList = this.imageList;
            this.lblNamespace.Location = new System.Drawing.Point(12, 12);
            this.lblNamespace.Name = "lblNamespace";
            this.lblNamespace.Size = new System.Drawing.Size(81, 23);
            this.lblNamespace.TabIndex = 1;
            this.lblNamespace.Text = "Namespace";
            this.lblNamespace.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblAssembly
            // 
            this.lblAssembly.ForeColor = System.Drawing.Color.RoyalBlue;
            this.lblAssembly.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblAssembly.ImageIndex = 0;
            this.lblAssembly.ImageList = this.imageList;
            this.lblAssembly.Location = new System.Drawing.Point(12, 38);
            this.lblAssembly.Name = "lblAssembly";
            this.lblAssembly.Size = new System.Drawing.Size(69, 23);
            this.lblAssembly.TabIndex = 2;
            this.lblAssembly.Text = "Assembly";
            this.lblAssembly.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblClass
            // 
            this.lblClass.ForeColor = System.Drawing.Color.RoyalBlue;
            this.lblClass.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblClass.ImageIndex = 1;
            this.lblClass.ImageList = this.imageList;
            this.lblClass.Location = new System.Drawing.Point(12, 64);
            this.lblClass.Name = "lblClass";
            this.lblClass.Size = new System.Drawing.Size(51, 23);
            this.lblClass.TabIndex = 3;
            this.lblClass.Text = "Class";
            this.lblClass.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblMethod
            // 
            this.lblMethod.ForeColor = System.Drawing.Color.RoyalBlue;
            this.lblMethod.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblMethod.ImageIndex = 2;
            this.lblMethod.ImageList = this.imageList;
            this.lblMethod.Location = new System.Drawing.Point(12, 90);
            this.lblMethod.Name = "lblMethod";
            this.lblMethod.Size = new System.Drawing.Size(59, 23);
            this.lblMethod.TabIndex = 4;
            this.lblMethod.Text = "Method";
            this.lblMethod.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblArgument
            // 
            this.lblArgument.ForeColor = System.Drawing.Color.RoyalBlue;
            this.lblArgument.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblArgument.ImageIndex = 5;
            this.lblArgument.ImageList = this.imageList;
            this.lblArgument.Location = new System.Drawing.Point(12, 116);
            this.lblArgument.Name = "lblArgument";
            this.lblArgument.Size = new System.Drawing.Size(120, 23);
            this.lblArgument.TabIndex = 5;
            this.lblArgument.Text = "Argument Parameter";
            this.lblArgument.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblProperty
            // 
            this.lblProperty.ForeColor = System.Drawing.Color.RoyalBlue;
            this.lblProperty.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblProperty.ImageIndex = 4;
            this.lblProperty.ImageList = this.imageList;
            this.lblProperty.Location = new System.Drawing.Point(12, 142);
            this.lblProperty.Name = "lblProperty";
            this.lblProperty.Size = new System.Drawing.Size(112, 23);
            this.lblProperty.TabIndex = 6;
            this.lblProperty.Text = "Property Parameter";
            this.lblProperty.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(113, 177);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "Ok";
            // 
            // Legends
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnOk;
            this.ClientSize = new System.Drawing.Size(200, 212);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.lblProperty);
            this.Controls.Add(this.lblArgument);
            this.Controls.Add(this.lblMethod);
            this.Controls.Add(this.lblClass);
            this.Controls.Add(this.lblAssembly);
            this.Controls.Add(this.lblNamespace);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Legends";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Legends";
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.Label lblNamespace;
        private System.Windows.Forms.Label lblAssembly;
        private System.Windows.Forms.Label lblClass;
        private System.Windows.Forms.Label lblMethod;
        private System.Windows.Forms.Label lblArgument;
        private System.Windows.Forms.Label lblProperty;
        private System.Windows.Forms.Button btnOk;
    }
}
