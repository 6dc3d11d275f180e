using System;
using System.Drawing;
using System.Windows.Forms;

namespace LORVITRA.UI.Windows.Forms
{
	partial class BusyFormForm : Form
	{
	#region | Infrastructure |

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();

			base.Dispose(disposing);
		} /* Dispose */
	#endregion

	}
	partial class BusyFormForm
	{
		private System.ComponentModel.IContainer components = null;

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.panel2 = new System.Windows.Forms.Panel();
			this.pbProgress = new System.Windows.Forms.ProgressBar();
			this.lblTimeLeft = new System.Windows.Forms.Label();
			this.btAbort = new System.Windows.Forms.Button();
			this.lblWaitMessage = new System.Windows.Forms.Label();
			this.paAnimation = new System.Windows.Forms.Panel();
			this.pbAnimation = new System.Windows.Forms.PictureBox();
			this.panel2.SuspendLayout();
			this.paAnimation.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbAnimation)).BeginInit();
			this.SuspendLayout();
			// panel2
			this.panel2.Controls.Add(this.pbProgress);
			this.panel2.Controls.Add(this.lblTimeLeft);
			this.panel2.Controls.Add(this.btAbort);
			this.panel2.Controls.Add(this.lblWaitMessage);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(0, 72);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(320, 81);
			this.panel2.TabIndex = 8;
			// pbProgress
			this.pbProgress.Location = new System.Drawing.Point(7, 24);
			this.pbProgress.Name = "pbProgress";
			this.pbProgress.Size = new System.Drawing.Size(308, 16);
			this.pbProgress.TabIndex = 8;
			// lblTimeLeft
			this.lblTimeLeft.Location = new System.Drawing.Point(219, 8);
			this.lblTimeLeft.Name = "lblTimeLeft";
			this.lblTimeLeft.Size = new System.Drawing.Size(96, 16);
			this.lblTimeLeft.TabIndex = 7;
			this.lblTimeLeft.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// btAbort
			this.btAbort.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btAbort.Location = new System.Drawing.Point(239, 52);
			this.btAbort.Name = "btAbort";
			this.btAbort.Size = new System.Drawing.Size(75, 23);
			this.btAbort.TabIndex = 6;
			this.btAbort.Text = "&Abort";
			this.btAbort.Click += new System.EventHandler(this.btAbort_Click);
			// lblWaitMessage
			this.lblWaitMessage.AutoSize = true;
			this.lblWaitMessage.Location = new System.Drawing.Point(7, 8);
			this.lblWaitMessage.Name = "lblWaitMessage";
			this.lblWaitMessage.Size = new System.Drawing.Size(171, 13);
			this.lblWaitMessage.TabIndex = 5;
			this.lblWaitMessage.Text = "Please wait... completing request...";
			// paAnimation
			this.paAnimation.Controls.Add(this.pbAnimation);
			this.paAnimation.Dock = System.Windows.Forms.DockStyle.Top;
			this.paAnimation.Location = new System.Drawing.Point(0, 0);
			this.paAnimation.Name = "paAnimation";
			this.paAnimation.Size = new System.Drawing.Size(320, 72);
			this.paAnimation.TabIndex = 7;
			// pbAnimation
			this.pbAnimation.Location = new System.Drawing.Point(11, 6);
			this.pbAnimation.Name = "pbAnimation";
			this.pbAnimation.Size = new System.Drawing.Size(300, 60);
			this.pbAnimation.TabIndex = 6;
			this.pbAnimation.TabStop = false;
			// BusyFormForm
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btAbort;
			this.ClientSize = new System.Drawing.Size(320, 153);
			this.ControlBox = false;
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.paAnimation);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "BusyFormForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Completing request...";
			this.TopMost = true;
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.BusyForm_FormClosed);
			this.Shown += new System.EventHandler(this.BusyFormForm_Shown);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BusyForm_FormClosing);
			this.Load += new System.EventHandler(this.BusyForm_Load);
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.paAnimation.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pbAnimation)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.Panel panel2;
		internal System.Windows.Forms.ProgressBar pbProgress;
		internal System.Windows.Forms.Label lblTimeLeft;
		public System.Windows.Forms.Button btAbort;
		public System.Windows.Forms.Label lblWaitMessage;
		public System.Windows.Forms.Panel paAnimation;
		public System.Windows.Forms.PictureBox pbAnimation;
	}
}
