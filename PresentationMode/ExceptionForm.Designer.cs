namespace PresentationMode
{
	partial class ExceptionForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExceptionForm));
			this.lblInformation = new System.Windows.Forms.Label();
			this.rbDoNothing = new System.Windows.Forms.RadioButton();
			this.rbSaveToDisk = new System.Windows.Forms.RadioButton();
			this.rbReportOnline = new System.Windows.Forms.RadioButton();
			this.label1 = new System.Windows.Forms.Label();
			this.eExceptionInformation = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.lblOutputFileName = new System.Windows.Forms.Label();
			this.eOutputFileName = new System.Windows.Forms.TextBox();
			this.btSelectOutputFileName = new System.Windows.Forms.Button();
			this.lblEmail = new System.Windows.Forms.Label();
			this.eEmail = new System.Windows.Forms.TextBox();
			this.btOK = new System.Windows.Forms.Button();
			this.chkClosePresentationMode = new System.Windows.Forms.CheckBox();
			this.dlgSelectOutputFileName = new System.Windows.Forms.SaveFileDialog();
			this.SuspendLayout();
			// 
			// lblInformation
			// 
			this.lblInformation.Location = new System.Drawing.Point(13, 13);
			this.lblInformation.Name = "lblInformation";
			this.lblInformation.Size = new System.Drawing.Size(544, 62);
			this.lblInformation.TabIndex = 0;
			this.lblInformation.Text = resources.GetString("lblInformation.Text");
			// 
			// rbDoNothing
			// 
			this.rbDoNothing.AutoSize = true;
			this.rbDoNothing.Location = new System.Drawing.Point(24, 251);
			this.rbDoNothing.Name = "rbDoNothing";
			this.rbDoNothing.Size = new System.Drawing.Size(332, 17);
			this.rbDoNothing.TabIndex = 1;
			this.rbDoNothing.Text = "Do nothing and hope it doesn't happen again (not recommended)";
			this.rbDoNothing.UseVisualStyleBackColor = true;
			this.rbDoNothing.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
			// 
			// rbSaveToDisk
			// 
			this.rbSaveToDisk.AutoSize = true;
			this.rbSaveToDisk.Checked = true;
			this.rbSaveToDisk.Location = new System.Drawing.Point(24, 274);
			this.rbSaveToDisk.Name = "rbSaveToDisk";
			this.rbSaveToDisk.Size = new System.Drawing.Size(448, 17);
			this.rbSaveToDisk.TabIndex = 2;
			this.rbSaveToDisk.TabStop = true;
			this.rbSaveToDisk.Text = "Save a report of the problem to disk, so you can send it in for support later (recommended)";
			this.rbSaveToDisk.UseVisualStyleBackColor = true;
			this.rbSaveToDisk.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
			// 
			// rbReportOnline
			// 
			this.rbReportOnline.AutoSize = true;
			this.rbReportOnline.Location = new System.Drawing.Point(24, 341);
			this.rbReportOnline.Name = "rbReportOnline";
			this.rbReportOnline.Size = new System.Drawing.Size(537, 17);
			this.rbReportOnline.TabIndex = 3;
			this.rbReportOnline.Text = "Report it directly, if you're connected to the internet (only your email, if given, is sent by way of identifying you)";
			this.rbReportOnline.UseVisualStyleBackColor = true;
			this.rbReportOnline.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(13, 83);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(179, 13);
			this.label1.TabIndex = 4;
			this.label1.Text = "Here are the details about the crash:";
			// 
			// eExceptionInformation
			// 
			this.eExceptionInformation.Location = new System.Drawing.Point(16, 100);
			this.eExceptionInformation.Multiline = true;
			this.eExceptionInformation.Name = "eExceptionInformation";
			this.eExceptionInformation.ReadOnly = true;
			this.eExceptionInformation.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.eExceptionInformation.Size = new System.Drawing.Size(541, 124);
			this.eExceptionInformation.TabIndex = 5;
			this.eExceptionInformation.WordWrap = false;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(13, 235);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(229, 13);
			this.label2.TabIndex = 4;
			this.label2.Text = "Please pick how you want to handle this crash:";
			// 
			// lblOutputFileName
			// 
			this.lblOutputFileName.AutoSize = true;
			this.lblOutputFileName.Location = new System.Drawing.Point(45, 298);
			this.lblOutputFileName.Name = "lblOutputFileName";
			this.lblOutputFileName.Size = new System.Drawing.Size(84, 13);
			this.lblOutputFileName.TabIndex = 6;
			this.lblOutputFileName.Text = "Output file name";
			// 
			// eOutputFileName
			// 
			this.eOutputFileName.Location = new System.Drawing.Point(48, 315);
			this.eOutputFileName.Name = "eOutputFileName";
			this.eOutputFileName.Size = new System.Drawing.Size(478, 20);
			this.eOutputFileName.TabIndex = 7;
			// 
			// btSelectOutputFileName
			// 
			this.btSelectOutputFileName.Location = new System.Drawing.Point(532, 315);
			this.btSelectOutputFileName.Name = "btSelectOutputFileName";
			this.btSelectOutputFileName.Size = new System.Drawing.Size(25, 20);
			this.btSelectOutputFileName.TabIndex = 8;
			this.btSelectOutputFileName.Text = "...";
			this.btSelectOutputFileName.UseVisualStyleBackColor = true;
			this.btSelectOutputFileName.Click += new System.EventHandler(this.btSelectOutputFileName_Click);
			// 
			// lblEmail
			// 
			this.lblEmail.AutoSize = true;
			this.lblEmail.Enabled = false;
			this.lblEmail.Location = new System.Drawing.Point(45, 361);
			this.lblEmail.Name = "lblEmail";
			this.lblEmail.Size = new System.Drawing.Size(170, 13);
			this.lblEmail.TabIndex = 6;
			this.lblEmail.Text = "Enter your email if you want a reply";
			// 
			// eEmail
			// 
			this.eEmail.Enabled = false;
			this.eEmail.Location = new System.Drawing.Point(48, 377);
			this.eEmail.Name = "eEmail";
			this.eEmail.Size = new System.Drawing.Size(509, 20);
			this.eEmail.TabIndex = 7;
			// 
			// btOK
			// 
			this.btOK.Image = global::PresentationMode.Properties.Resources.OK;
			this.btOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btOK.Location = new System.Drawing.Point(13, 442);
			this.btOK.Name = "btOK";
			this.btOK.Size = new System.Drawing.Size(96, 23);
			this.btOK.TabIndex = 9;
			this.btOK.Text = "OK";
			this.btOK.UseVisualStyleBackColor = true;
			this.btOK.Click += new System.EventHandler(this.btOK_Click);
			// 
			// chkClosePresentationMode
			// 
			this.chkClosePresentationMode.AutoSize = true;
			this.chkClosePresentationMode.Checked = true;
			this.chkClosePresentationMode.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkClosePresentationMode.Location = new System.Drawing.Point(24, 411);
			this.chkClosePresentationMode.Name = "chkClosePresentationMode";
			this.chkClosePresentationMode.Size = new System.Drawing.Size(321, 17);
			this.chkClosePresentationMode.TabIndex = 10;
			this.chkClosePresentationMode.Text = "Exit presentation mode when this dialog closes (recommended)";
			this.chkClosePresentationMode.UseVisualStyleBackColor = true;
			// 
			// dlgSelectOutputFileName
			// 
			this.dlgSelectOutputFileName.DefaultExt = "txt";
			this.dlgSelectOutputFileName.Filter = "Text Files (*.txt)|*.txt|All Files (*.*)|*.*";
			this.dlgSelectOutputFileName.Title = "Select output filename";
			// 
			// ExceptionForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(569, 475);
			this.ControlBox = false;
			this.Controls.Add(this.chkClosePresentationMode);
			this.Controls.Add(this.btOK);
			this.Controls.Add(this.btSelectOutputFileName);
			this.Controls.Add(this.eEmail);
			this.Controls.Add(this.lblEmail);
			this.Controls.Add(this.eOutputFileName);
			this.Controls.Add(this.lblOutputFileName);
			this.Controls.Add(this.eExceptionInformation);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.rbReportOnline);
			this.Controls.Add(this.rbSaveToDisk);
			this.Controls.Add(this.rbDoNothing);
			this.Controls.Add(this.lblInformation);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ExceptionForm";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Text = "An error has occured in PresentationMode";
			this.Load += new System.EventHandler(this.ExceptionForm_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.Label lblInformation;
		private System.Windows.Forms.RadioButton rbDoNothing;
		private System.Windows.Forms.RadioButton rbSaveToDisk;
		private System.Windows.Forms.RadioButton rbReportOnline;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox eExceptionInformation;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label lblOutputFileName;
		private System.Windows.Forms.TextBox eOutputFileName;
		private System.Windows.Forms.Button btSelectOutputFileName;
		private System.Windows.Forms.Label lblEmail;
		private System.Windows.Forms.TextBox eEmail;
		private System.Windows.Forms.Button btOK;
		private System.Windows.Forms.CheckBox chkClosePresentationMode;
		private System.Windows.Forms.SaveFileDialog dlgSelectOutputFileName;
	}
}
