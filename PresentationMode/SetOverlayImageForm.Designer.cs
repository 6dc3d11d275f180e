namespace PresentationMode
{
   partial class SetOverlayImageForm
   {
      private System.ComponentModel.IContainer components = null;

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      #region Windows Form Designer generated code

      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetOverlayImageForm));
         this.lblExample = new System.Windows.Forms.Label();
         this.btOK = new System.Windows.Forms.Button();
         this.btCancel = new System.Windows.Forms.Button();
         this.lblScreenInformation = new System.Windows.Forms.Label();
         this.lblImageInformation = new System.Windows.Forms.Label();
         this.btSelectFile = new System.Windows.Forms.Button();
         this.eFileName = new System.Windows.Forms.TextBox();
         this.lblFileName = new System.Windows.Forms.Label();
         this.paExample = new System.Windows.Forms.Panel();
         this.pbExample = new System.Windows.Forms.PictureBox();
         this.lblLocation = new System.Windows.Forms.Label();
         this.rbTopLeft = new System.Windows.Forms.RadioButton();
         this.rbTopCenter = new System.Windows.Forms.RadioButton();
         this.rbTopRight = new System.Windows.Forms.RadioButton();
         this.rbCenterLeft = new System.Windows.Forms.RadioButton();
         this.rbCenter = new System.Windows.Forms.RadioButton();
         this.rbCenterRight = new System.Windows.Forms.RadioButton();
         this.rbBottomLeft = new System.Windows.Forms.RadioButton();
         this.rbBottomCenter = new System.Windows.Forms.RadioButton();
         this.rbBottomRight = new System.Windows.Forms.RadioButton();
         this.timerAdjustExample = new System.Windows.Forms.Timer(this.components);
         this.dlgSelectFile = new System.Windows.Forms.OpenFileDialog();
         this.paExample.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.pbExample)).BeginInit();
         this.SuspendLayout();
         // 
         // lblExample
         // 
         this.lblExample.AutoSize = true;
         this.lblExample.Location = new System.Drawing.Point(87, 96);
         this.lblExample.Name = "lblExample";
         this.lblExample.Size = new System.Drawing.Size(299, 13);
         this.lblExample.TabIndex = 14;
         this.lblExample.Text = "Example (white border is part of the screen, but outside image)";
         // 
         // btOK
         // 
         this.btOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
         this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
         this.btOK.Image = global::PresentationMode.Properties.Resources.OK;
         this.btOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
         this.btOK.Location = new System.Drawing.Point(369, 347);
         this.btOK.Name = "btOK";
         this.btOK.Size = new System.Drawing.Size(75, 23);
         this.btOK.TabIndex = 17;
         this.btOK.Text = "OK";
         this.btOK.UseVisualStyleBackColor = true;
         // 
         // btCancel
         // 
         this.btCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
         this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         this.btCancel.Image = global::PresentationMode.Properties.Resources.Delete;
         this.btCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
         this.btCancel.Location = new System.Drawing.Point(288, 347);
         this.btCancel.Name = "btCancel";
         this.btCancel.Size = new System.Drawing.Size(75, 23);
         this.btCancel.TabIndex = 16;
         this.btCancel.Text = "Cancel";
         this.btCancel.UseVisualStyleBackColor = true;
         // 
         // lblScreenInformation
         // 
         this.lblScreenInformation.AutoSize = true;
         this.lblScreenInformation.Location = new System.Drawing.Point(12, 70);
         this.lblScreenInformation.Name = "lblScreenInformation";
         this.lblScreenInformation.Size = new System.Drawing.Size(103, 13);
         this.lblScreenInformation.TabIndex = 13;
         this.lblScreenInformation.Text = "lblScreenInformation";
         // 
         // lblImageInformation
         // 
         this.lblImageInformation.AutoSize = true;
         this.lblImageInformation.Location = new System.Drawing.Point(12, 53);
         this.lblImageInformation.Name = "lblImageInformation";
         this.lblImageInformation.Size = new System.Drawing.Size(98, 13);
         this.lblImageInformation.TabIndex = 12;
         this.lblImageInformation.Text = "lblImageInformation";
         // 
         // btSelectFile
         // 
         this.btSelectFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.btSelectFile.Location = new System.Drawing.Point(419, 26);
         this.btSelectFile.Name = "btSelectFile";
         this.btSelectFile.Size = new System.Drawing.Size(25, 20);
         this.btSelectFile.TabIndex = 11;
         this.btSelectFile.Text = "...";
         this.btSelectFile.UseVisualStyleBackColor = true;
         this.btSelectFile.Click += new System.EventHandler(this.btSelectFile_Click);
         // 
         // eFileName
         // 
         this.eFileName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
         this.eFileName.Location = new System.Drawing.Point(12, 26);
         this.eFileName.Name = "eFileName";
         this.eFileName.Size = new System.Drawing.Size(401, 20);
         this.eFileName.TabIndex = 10;
         this.eFileName.TextChanged += new System.EventHandler(this.eFileName_TextChanged);
         // 
         // lblFileName
         // 
         this.lblFileName.AutoSize = true;
         this.lblFileName.Location = new System.Drawing.Point(12, 9);
         this.lblFileName.Name = "lblFileName";
         this.lblFileName.Size = new System.Drawing.Size(116, 13);
         this.lblFileName.TabIndex = 9;
         this.lblFileName.Text = "Overlay image filename";
         // 
         // paExample
         // 
         this.paExample.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
         this.paExample.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
         this.paExample.Controls.Add(this.pbExample);
         this.paExample.Location = new System.Drawing.Point(89, 111);
         this.paExample.Name = "paExample";
         this.paExample.Size = new System.Drawing.Size(355, 230);
         this.paExample.TabIndex = 15;
         this.paExample.Resize += new System.EventHandler(this.paExample_Resize);
         // 
         // pbExample
         // 
         this.pbExample.Dock = System.Windows.Forms.DockStyle.Fill;
         this.pbExample.Location = new System.Drawing.Point(0, 0);
         this.pbExample.Name = "pbExample";
         this.pbExample.Size = new System.Drawing.Size(353, 228);
         this.pbExample.TabIndex = 4;
         this.pbExample.TabStop = false;
         // 
         // lblLocation
         // 
         this.lblLocation.AutoSize = true;
         this.lblLocation.Location = new System.Drawing.Point(12, 96);
         this.lblLocation.Name = "lblLocation";
         this.lblLocation.Size = new System.Drawing.Size(48, 13);
         this.lblLocation.TabIndex = 18;
         this.lblLocation.Text = "Location";
         // 
         // rbTopLeft
         // 
         this.rbTopLeft.AutoSize = true;
         this.rbTopLeft.Location = new System.Drawing.Point(13, 113);
         this.rbTopLeft.Name = "rbTopLeft";
         this.rbTopLeft.Size = new System.Drawing.Size(14, 13);
         this.rbTopLeft.TabIndex = 19;
         this.rbTopLeft.UseVisualStyleBackColor = true;
         this.rbTopLeft.CheckedChanged += new System.EventHandler(this.rbPosition_CheckedChanged);
         // 
         // rbTopCenter
         // 
         this.rbTopCenter.AutoSize = true;
         this.rbTopCenter.Location = new System.Drawing.Point(41, 113);
         this.rbTopCenter.Name = "rbTopCenter";
         this.rbTopCenter.Size = new System.Drawing.Size(14, 13);
         this.rbTopCenter.TabIndex = 19;
         this.rbTopCenter.UseVisualStyleBackColor = true;
         this.rbTopCenter.CheckedChanged += new System.EventHandler(this.rbPosition_CheckedChanged);
         // 
         // rbTopRight
         // 
         this.rbTopRight.AutoSize = true;
         this.rbTopRight.Location = new System.Drawing.Point(69, 113);
         this.rbTopRight.Name = "rbTopRight";
         this.rbTopRight.Size = new System.Drawing.Size(14, 13);
         this.rbTopRight.TabIndex = 19;
         this.rbTopRight.UseVisualStyleBackColor = true;
         this.rbTopRight.CheckedChanged += new System.EventHandler(this.rbPosition_CheckedChanged);
         // 
         // rbCenterLeft
         // 
         this.rbCenterLeft.AutoSize = true;
         this.rbCenterLeft.Location = new System.Drawing.Point(13, 140);
         this.rbCenterLeft.Name = "rbCenterLeft";
         this.rbCenterLeft.Size = new System.Drawing.Size(14, 13);
         this.rbCenterLeft.TabIndex = 19;
         this.rbCenterLeft.UseVisualStyleBackColor = true;
         this.rbCenterLeft.CheckedChanged += new System.EventHandler(this.rbPosition_CheckedChanged);
         // 
         // rbCenter
         // 
         this.rbCenter.AutoSize = true;
         this.rbCenter.Location = new System.Drawing.Point(41, 140);
         this.rbCenter.Name = "rbCenter";
         this.rbCenter.Size = new System.Drawing.Size(14, 13);
         this.rbCenter.TabIndex = 19;
         this.rbCenter.UseVisualStyleBackColor = true;
         this.rbCenter.CheckedChanged += new System.EventHandler(this.rbPosition_CheckedChanged);
         // 
         // rbCenterRight
         // 
         this.rbCenterRight.AutoSize = true;
         this.rbCenterRight.Location = new System.Drawing.Point(69, 140);
         this.rbCenterRight.Name = "rbCenterRight";
         this.rbCenterRight.Size = new System.Drawing.Size(14, 13);
         this.rbCenterRight.TabIndex = 19;
         this.rbCenterRight.UseVisualStyleBackColor = true;
         this.rbCenterRight.CheckedChanged += new System.EventHandler(this.rbPosition_CheckedChanged);
         // 
         // rbBottomLeft
         // 
         this.rbBottomLeft.AutoSize = true;
         this.rbBottomLeft.Location = new System.Drawing.Point(13, 167);
         this.rbBottomLeft.Name = "rbBottomLeft";
         this.rbBottomLeft.Size = new System.Drawing.Size(14, 13);
         this.rbBottomLeft.TabIndex = 19;
         this.rbBottomLeft.UseVisualStyleBackColor = true;
         this.rbBottomLeft.CheckedChanged += new System.EventHandler(this.rbPosition_CheckedChanged);
         // 
         // rbBottomCenter
         // 
         this.rbBottomCenter.AutoSize = true;
         this.rbBottomCenter.Location = new System.Drawing.Point(41, 167);
         this.rbBottomCenter.Name = "rbBottomCenter";
         this.rbBottomCenter.Size = new System.Drawing.Size(14, 13);
         this.rbBottomCenter.TabIndex = 19;
         this.rbBottomCenter.UseVisualStyleBackColor = true;
         this.rbBottomCenter.CheckedChanged += new System.EventHandler(this.rbPosition_CheckedChanged);
         // 
         // rbBottomRight
         // 
         this.rbBottomRight.AutoSize = true;
         this.rbBottomRight.Checked = true;
         this.rbBottomRight.Location = new System.Drawing.Point(69, 167);
         this.rbBottomRight.Name = "rbBottomRight";
         this.rbBottomRight.Size = new System.Drawing.Size(14, 13);
         this.rbBottomRight.TabIndex = 19;
         this.rbBottomRight.TabStop = true;
         this.rbBottomRight.UseVisualStyleBackColor = true;
         this.rbBottomRight.CheckedChanged += new System.EventHandler(this.rbPosition_CheckedChanged);
         // 
         // timerAdjustExample
         // 
         this.timerAdjustExample.Interval = 1000;
         this.timerAdjustExample.Tick += new System.EventHandler(this.timerAdjustExample_Tick);
         // 
         // dlgSelectFile
         // 
         this.dlgSelectFile.DefaultExt = "png";
         this.dlgSelectFile.Filter = "Image Files (*.jpg;*.png;*.bmp)|*.jpg;*.png;*.bmp|All Files (*.*)|*.*";
         this.dlgSelectFile.Title = "Select static image file";
         // 
         // SetOverlayImageForm
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.ClientSize = new System.Drawing.Size(457, 379);
         this.Controls.Add(this.rbBottomRight);
         this.Controls.Add(this.rbCenterRight);
         this.Controls.Add(this.rbTopRight);
         this.Controls.Add(this.rbBottomCenter);
         this.Controls.Add(this.rbCenter);
         this.Controls.Add(this.rbTopCenter);
         this.Controls.Add(this.rbBottomLeft);
         this.Controls.Add(this.rbCenterLeft);
         this.Controls.Add(this.rbTopLeft);
         this.Controls.Add(this.lblLocation);
         this.Controls.Add(this.lblExample);
         this.Controls.Add(this.btOK);
         this.Controls.Add(this.btCancel);
         this.Controls.Add(this.lblScreenInformation);
         this.Controls.Add(this.lblImageInformation);
         this.Controls.Add(this.btSelectFile);
         this.Controls.Add(this.eFileName);
         this.Controls.Add(this.lblFileName);
         this.Controls.Add(this.paExample);
         this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "SetOverlayImageForm";
         this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
         this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
         this.Text = "Set overlay image";
         this.TopMost = true;
         this.Load += new System.EventHandler(this.SetOverlayImageForm_Load);
         this.paExample.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.pbExample)).EndInit();
         this.ResumeLayout(false);
         this.PerformLayout();

      }

      #endregion

      private System.Windows.Forms.Label lblExample;
      private System.Windows.Forms.Button btOK;
      private System.Windows.Forms.Button btCancel;
      private System.Windows.Forms.Label lblScreenInformation;
      private System.Windows.Forms.Label lblImageInformation;
      private System.Windows.Forms.Button btSelectFile;
      private System.Windows.Forms.TextBox eFileName;
      private System.Windows.Forms.Label lblFileName;
      private System.Windows.Forms.Panel paExample;
      private System.Windows.Forms.PictureBox pbExample;
      private System.Windows.Forms.Label lblLocation;
      private System.Windows.Forms.RadioButton rbTopLeft;
      private System.Windows.Forms.RadioButton rbTopCenter;
      private System.Windows.Forms.RadioButton rbTopRight;
      private System.Windows.Forms.RadioButton rbCenterLeft;
      private System.Windows.Forms.RadioButton rbCenter;
      private System.Windows.Forms.RadioButton rbCenterRight;
      private System.Windows.Forms.RadioButton rbBottomLeft;
      private System.Windows.Forms.RadioButton rbBottomCenter;
      private System.Windows.Forms.RadioButton rbBottomRight;
      private System.Windows.Forms.Timer timerAdjustExample;
      private System.Windows.Forms.OpenFileDialog dlgSelectFile;
   }
}
