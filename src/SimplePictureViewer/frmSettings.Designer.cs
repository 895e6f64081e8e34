namespace SimplePictureViewer
{
    partial class frmSettings
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.checkBoxJPE = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.checkBoxBMP = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.checkBoxCBZ = new System.Windows.Forms.CheckBox();
            this.checkBoxCBR = new System.Windows.Forms.CheckBox();
            this.checkBoxTIFF = new System.Windows.Forms.CheckBox();
            this.checkBoxTIF = new System.Windows.Forms.CheckBox();
            this.checkBoxPNG = new System.Windows.Forms.CheckBox();
            this.checkBoxJPEG = new System.Windows.Forms.CheckBox();
            this.checkBoxJPG = new System.Windows.Forms.CheckBox();
            this.checkBoxGIF = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.checkBoxRecylceBin = new System.Windows.Forms.CheckBox();
            this.checkBoxConfirm = new System.Windows.Forms.CheckBox();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.checkBoxSupportPDF = new System.Windows.Forms.CheckBox();
            this.labelDPI1 = new System.Windows.Forms.Label();
            this.textBoxRenderPDFDPI = new System.Windows.Forms.TextBox();
            this.labelDPI2 = new System.Windows.Forms.Label();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(266, 413);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(100, 30);
            this.buttonCancel.TabIndex = 0;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(137, 413);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(100, 30);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Location = new System.Drawing.Point(12, 12);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(464, 381);
            this.tabControl1.TabIndex = 2;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.checkBoxJPE);
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Controls.Add(this.checkBoxBMP);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.checkBoxCBZ);
            this.tabPage1.Controls.Add(this.checkBoxCBR);
            this.tabPage1.Controls.Add(this.checkBoxTIFF);
            this.tabPage1.Controls.Add(this.checkBoxTIF);
            this.tabPage1.Controls.Add(this.checkBoxPNG);
            this.tabPage1.Controls.Add(this.checkBoxJPEG);
            this.tabPage1.Controls.Add(this.checkBoxJPG);
            this.tabPage1.Controls.Add(this.checkBoxGIF);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(456, 355);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "File Associations";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // checkBoxJPE
            // 
            this.checkBoxJPE.AutoSize = true;
            this.checkBoxJPE.Location = new System.Drawing.Point(106, 137);
            this.checkBoxJPE.Name = "checkBoxJPE";
            this.checkBoxJPE.Size = new System.Drawing.Size(43, 17);
            this.checkBoxJPE.TabIndex = 49;
            this.checkBoxJPE.Text = ".jpe";
            this.checkBoxJPE.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(21, 321);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(313, 13);
            this.label3.TabIndex = 48;
            this.label3.Text = "You need true administrative privileges to create file associations.";
            // 
            // checkBoxBMP
            // 
            this.checkBoxBMP.AutoSize = true;
            this.checkBoxBMP.Location = new System.Drawing.Point(106, 45);
            this.checkBoxBMP.Name = "checkBoxBMP";
            this.checkBoxBMP.Size = new System.Drawing.Size(49, 17);
            this.checkBoxBMP.TabIndex = 47;
            this.checkBoxBMP.Text = ".bmp";
            this.checkBoxBMP.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(21, 296);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(300, 13);
            this.label2.TabIndex = 46;
            this.label2.Text = "Note that you can only add file associations, not remove them.";
            // 
            // checkBoxCBZ
            // 
            this.checkBoxCBZ.AutoSize = true;
            this.checkBoxCBZ.Location = new System.Drawing.Point(106, 267);
            this.checkBoxCBZ.Name = "checkBoxCBZ";
            this.checkBoxCBZ.Size = new System.Drawing.Size(46, 17);
            this.checkBoxCBZ.TabIndex = 45;
            this.checkBoxCBZ.Text = ".cbz";
            this.checkBoxCBZ.UseVisualStyleBackColor = true;
            // 
            // checkBoxCBR
            // 
            this.checkBoxCBR.AutoSize = true;
            this.checkBoxCBR.Location = new System.Drawing.Point(106, 244);
            this.checkBoxCBR.Name = "checkBoxCBR";
            this.checkBoxCBR.Size = new System.Drawing.Size(44, 17);
            this.checkBoxCBR.TabIndex = 44;
            this.checkBoxCBR.Text = ".cbr";
            this.checkBoxCBR.UseVisualStyleBackColor = true;
            // 
            // checkBoxTIFF
            // 
            this.checkBoxTIFF.AutoSize = true;
            this.checkBoxTIFF.Location = new System.Drawing.Point(106, 206);
            this.checkBoxTIFF.Name = "checkBoxTIFF";
            this.checkBoxTIFF.Size = new System.Drawing.Size(40, 17);
            this.checkBoxTIFF.TabIndex = 43;
            this.checkBoxTIFF.Text = ".tiff";
            this.checkBoxTIFF.UseVisualStyleBackColor = true;
            // 
            // checkBoxTIF
            // 
            this.checkBoxTIF.AutoSize = true;
            this.checkBoxTIF.Location = new System.Drawing.Point(106, 183);
            this.checkBoxTIF.Name = "checkBoxTIF";
            this.checkBoxTIF.Size = new System.Drawing.Size(37, 17);
            this.checkBoxTIF.TabIndex = 42;
            this.checkBoxTIF.Text = ".tif";
            this.checkBoxTIF.UseVisualStyleBackColor = true;
            // 
            // checkBoxPNG
            // 
            this.checkBoxPNG.AutoSize = true;
            this.checkBoxPNG.Location = new System.Drawing.Point(106, 160);
            this.checkBoxPNG.Name = "checkBoxPNG";
            this.checkBoxPNG.Size = new System.Drawing.Size(47, 17);
            this.checkBoxPNG.TabIndex = 41;
            this.checkBoxPNG.Text = ".png";
            this.checkBoxPNG.UseVisualStyleBackColor = true;
            // 
            // checkBoxJPEG
            // 
            this.checkBoxJPEG.AutoSize = true;
            this.checkBoxJPEG.Location = new System.Drawing.Point(106, 114);
            this.checkBoxJPEG.Name = "checkBoxJPEG";
            this.checkBoxJPEG.Size = new System.Drawing.Size(49, 17);
            this.checkBoxJPEG.TabIndex = 40;
            this.checkBoxJPEG.Text = ".jpeg";
            this.checkBoxJPEG.UseVisualStyleBackColor = true;
            // 
            // checkBoxJPG
            // 
            this.checkBoxJPG.AutoSize = true;
            this.checkBoxJPG.Location = new System.Drawing.Point(106, 91);
            this.checkBoxJPG.Name = "checkBoxJPG";
            this.checkBoxJPG.Size = new System.Drawing.Size(43, 17);
            this.checkBoxJPG.TabIndex = 39;
            this.checkBoxJPG.Tag = "";
            this.checkBoxJPG.Text = ".jpg";
            this.checkBoxJPG.UseVisualStyleBackColor = true;
            // 
            // checkBoxGIF
            // 
            this.checkBoxGIF.AutoSize = true;
            this.checkBoxGIF.Location = new System.Drawing.Point(106, 68);
            this.checkBoxGIF.Name = "checkBoxGIF";
            this.checkBoxGIF.Size = new System.Drawing.Size(40, 17);
            this.checkBoxGIF.TabIndex = 38;
            this.checkBoxGIF.Text = ".gif";
            this.checkBoxGIF.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(355, 13);
            this.label1.TabIndex = 37;
            this.label1.Text = "Check the file extensions you want to associate with SimplePictureViewer:";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.checkBoxRecylceBin);
            this.tabPage2.Controls.Add(this.checkBoxConfirm);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(456, 355);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "File Deletion";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // checkBoxRecylceBin
            // 
            this.checkBoxRecylceBin.AutoSize = true;
            this.checkBoxRecylceBin.Location = new System.Drawing.Point(77, 139);
            this.checkBoxRecylceBin.Name = "checkBoxRecylceBin";
            this.checkBoxRecylceBin.Size = new System.Drawing.Size(202, 17);
            this.checkBoxRecylceBin.TabIndex = 1;
            this.checkBoxRecylceBin.Text = "Move deleted files to the Recycle Bin";
            this.checkBoxRecylceBin.UseVisualStyleBackColor = true;
            // 
            // checkBoxConfirm
            // 
            this.checkBoxConfirm.AutoSize = true;
            this.checkBoxConfirm.Location = new System.Drawing.Point(77, 91);
            this.checkBoxConfirm.Name = "checkBoxConfirm";
            this.checkBoxConfirm.Size = new System.Drawing.Size(122, 17);
            this.checkBoxConfirm.TabIndex = 0;
            this.checkBoxConfirm.Text = "Confirm file deletions";
            this.checkBoxConfirm.UseVisualStyleBackColor = true;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.labelDPI2);
            this.tabPage3.Controls.Add(this.textBoxRenderPDFDPI);
            this.tabPage3.Controls.Add(this.labelDPI1);
            this.tabPage3.Controls.Add(this.checkBoxSupportPDF);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(456, 355);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "PDF";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // checkBoxSupportPDF
            // 
            this.checkBoxSupportPDF.AutoSize = true;
            this.checkBoxSupportPDF.Location = new System.Drawing.Point(70, 87);
            this.checkBoxSupportPDF.Name = "checkBoxSupportPDF";
            this.checkBoxSupportPDF.Size = new System.Drawing.Size(136, 17);
            this.checkBoxSupportPDF.TabIndex = 0;
            this.checkBoxSupportPDF.Text = "Enable support for PDF";
            this.checkBoxSupportPDF.UseVisualStyleBackColor = true;
            // 
            // labelDPI1
            // 
            this.labelDPI1.AutoSize = true;
            this.labelDPI1.Location = new System.Drawing.Point(67, 139);
            this.labelDPI1.Name = "labelDPI1";
            this.labelDPI1.Size = new System.Drawing.Size(28, 13);
            this.labelDPI1.TabIndex = 1;
            this.labelDPI1.Text = "DPI:";
            // 
            // textBoxRenderPDFDPI
            // 
            this.textBoxRenderPDFDPI.Location = new System.Drawing.Point(101, 132);
            this.textBoxRenderPDFDPI.Name = "textBoxRenderPDFDPI";
            this.textBoxRenderPDFDPI.Size = new System.Drawing.Size(50, 20);
            this.textBoxRenderPDFDPI.TabIndex = 2;
            this.textBoxRenderPDFDPI.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelDPI2
            // 
            this.labelDPI2.AutoSize = true;
            this.labelDPI2.Location = new System.Drawing.Point(162, 139);
            this.labelDPI2.Name = "labelDPI2";
            this.labelDPI2.Size = new System.Drawing.Size(46, 13);
            this.labelDPI2.TabIndex = 3;
            this.labelDPI2.Text = "(60-600)";
            // 
            // frmSettings
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(488, 455);
            this.ControlBox = false;
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSettings";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "SimplePictureViewer";
            this.Shown += new System.EventHandler(this.frmSettings_Shown);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox checkBoxBMP;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox checkBoxCBZ;
        private System.Windows.Forms.CheckBox checkBoxCBR;
        private System.Windows.Forms.CheckBox checkBoxTIFF;
        private System.Windows.Forms.CheckBox checkBoxTIF;
        private System.Windows.Forms.CheckBox checkBoxPNG;
        private System.Windows.Forms.CheckBox checkBoxJPEG;
        private System.Windows.Forms.CheckBox checkBoxJPG;
        private System.Windows.Forms.CheckBox checkBoxGIF;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox checkBoxRecylceBin;
        private System.Windows.Forms.CheckBox checkBoxConfirm;
        private System.Windows.Forms.CheckBox checkBoxJPE;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.Label labelDPI2;
        private System.Windows.Forms.TextBox textBoxRenderPDFDPI;
        private System.Windows.Forms.Label labelDPI1;
        private System.Windows.Forms.CheckBox checkBoxSupportPDF;
    }
}
