/*
 * Shows a crash dialog for an exception and lets the user ignore it, write the report text to a
 * file, or submit it online. HandleException hides every open form, shows the dialog over the main
 * form's presenter area, and restores the old visibility afterwards, except when the dialog
 * returns OK, in which case the application exits. Setting Exception or ExtraInformation rebuilds
 * the report in the read-only box, and SaveToDisk writes that box's text as is. The radio buttons
 * enable only the inputs for the chosen action, and btOK runs the matching handler.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using LORVITRA.Text;
using LORVITRA.Integration.FogBugz;
using LORVITRA.Exceptions;
using LORVITRA.UI.Windows.Forms;

namespace PresentationMode
{
	public partial class ExceptionForm : System.Windows.Forms.Form
	{
		public ExceptionForm()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Guards against re-entry: an exception raised while the dialog is already up returns at
		/// once instead of opening a second dialog; the outer finally clears it even if showing the
		/// dialog throws.
		/// </summary>
		private static bool _IsHandlingException = false;
		private System.Exception _Exception;
		private string _ExtraInformation = string.Empty;

		/// <summary>
		/// Each assignment rebuilds the report from both fields, so ExtraInformation and Exception
		/// can be set in either order.
		/// </summary>
		public string ExtraInformation
		{
			get { return this._ExtraInformation; }
			set
			{
				this._ExtraInformation = value;
				this.UpdateReport();
			}
		}

		/// <summary>
		/// Writes go straight to the text box; the next Exception or ExtraInformation assignment
		/// rebuilds the text and discards them.
		/// </summary>
		public string Report
		{
			get { return this.eExceptionInformation.Text; }
			set { this.eExceptionInformation.Text = value; }
		}
		public Exception Exception
		{
			get { return this._Exception; }
			set
			{
				this._Exception = value;
				this.UpdateReport();
			}
		}

		public static void HandleException(Exception ex)
		{
			if (_IsHandlingException)
			{
				return;
			}
			
			_IsHandlingException = true;
			try
			{
				// Simulate modalness by hiding all open forms and remembering their previous visibility
				// in a dictionary, so that it can be restored afterwards
				Dictionary<Form, bool> openFormsDict = new Dictionary<Form, bool>();

				MainForm mainForm = null;
				// Each form's visibility is recorded before it is hidden; if several MainForm
				// instances are open, the last one seen is used for positioning and extra
				// information.
				foreach (Form frm in Application.OpenForms)
				{
					openFormsDict[frm] = frm.Visible;
					frm.Visible = false;

					if (frm is MainForm)
					{
						mainForm = (MainForm)frm;
					}
				}

				try
				{
					using (ExceptionForm excForm = new ExceptionForm())
					{
						if (mainForm != null)
						{
							excForm.StartPosition = FormStartPosition.Manual;
							// Runs on Load, after the designer's Load handler, so the form's final
							// Width and Height are known. Example: presenter area at left 1280,
							// top 0, 1024x768, form 600x500 gives (1280+212, 0+134) = (1492, 134).
							excForm.Load += new EventHandler(delegate
							{
								Point ptLocation;
								
								Rectangle presenterArea = mainForm.PresenterArea;
								ptLocation = new Point(
									presenterArea.Left + ((presenterArea.Width - excForm.Width) / 2),
									presenterArea.Top + ((presenterArea.Height - excForm.Height) / 2)
									);

								// A negative coordinate, e.g. when the form is larger than the
								// presenter area, falls back to centring on the primary screen.
								if (ptLocation.X < 0 || ptLocation.Y < 0)
								{
									Rectangle bounds = Screen.PrimaryScreen.Bounds;
									ptLocation = new Point(
										bounds.Left + ((bounds.Width - excForm.Width) / 2),
										bounds.Top + ((bounds.Height - excForm.Height) / 2)
									);
								}

								excForm.Location = ptLocation;
							});
						}
						else
						{
							excForm.StartPosition = FormStartPosition.CenterScreen;
						}

						excForm.Exception = ex;
						if (mainForm != null)
						{
							excForm.ExtraInformation = mainForm.ExtraExceptionInformation;
						}

						// OK comes only from a successful save or submission with the exit box
						// checked; DoNothing and an unchecked box give Cancel, which leaves the
						// application running and the forms restored.
						if (excForm.ShowDialog() == DialogResult.OK)
						{
							MessageDialog.Display(excForm.Bounds, "Crash processed", "PresentationMode will now terminate", MessageBoxIcon.Warning);
							
							// to make sure to close down
							openFormsDict.Clear();
							Application.Exit();
						}
					}
				}
				finally
				{
					// Simulate the form being modal in sense that it can't be interacted with whilst it's open
					// We do this by showing all the forms that were hidden above AFTER the dialog has been closed
					foreach (KeyValuePair<Form, bool> pair in openFormsDict)
					{
						// only reset the 'Visible' state of the form if it hasn't been disposed...
						if (!pair.Key.IsDisposed)
						{
							pair.Key.Visible = pair.Value;
						}
					}
				}
			}
			finally
			{
				_IsHandlingException = false;
			}
		}

		/// <summary>
		/// Shared by all three radio buttons; the exit checkbox stays disabled for "do nothing"
		/// because that path always returns Cancel.
		/// </summary>
		private void RadioButton_CheckedChanged(object sender, EventArgs e)
		{
			this.lblEmail.Enabled = this.rbReportOnline.Checked;
			this.eEmail.Enabled = this.rbReportOnline.Checked;

			this.lblOutputFileName.Enabled = this.rbSaveToDisk.Checked;
			this.eOutputFileName.Enabled = this.rbSaveToDisk.Checked;
			this.btSelectOutputFileName.Enabled = this.rbSaveToDisk.Checked;

			this.chkClosePresentationMode.Enabled = this.rbSaveToDisk.Checked || this.rbReportOnline.Checked;
		}

		/// <summary>
		/// Proposes the first numbered file name that does not exist yet: if reports 1 and 2 are
		/// present, report 3 is suggested.
		/// </summary>
		private void ExceptionForm_Load(object sender, EventArgs e)
		{
			string fileName;
			int fileIndex = 1;
			while (true)
			{
				fileName = string.Format(@"C:\PresentationMode crash report {0}.txt", fileIndex);

				if (!File.Exists(fileName))
				{
					break;
				}

				fileIndex += 1;
			}

			this.eOutputFileName.Text = fileName;
		}

		private void btSelectOutputFileName_Click(object sender, EventArgs e)
		{
			this.dlgSelectOutputFileName.FileName = this.eOutputFileName.Text;
			if (this.dlgSelectOutputFileName.ShowDialog() == DialogResult.OK)
			{
				this.eOutputFileName.Text = this.dlgSelectOutputFileName.FileName;
			}
		}

		/// <summary>
		/// Radio buttons in one container are exclusive, so at most one branch runs.
		/// </summary>
		private void btOK_Click(object sender, EventArgs e)
		{
			if (this.rbDoNothing.Checked)
			{
				this.DoNothing();
			}
			else if (this.rbSaveToDisk.Checked)
			{
				this.SaveToDisk();
			}
			else if (this.rbReportOnline.Checked)
			{
				this.ReportOnline();
			}
		}

		private void ReportOnline()
		{
			using (BusyForm busyForm = new BusyForm())
			{
				busyForm.CentreAboveForm(this);
				busyForm.Title = "Submitting crash report";
				busyForm.Text = "Please wait, submitting crash report...";
				busyForm.AllowAbort = false;
				busyForm.ShowProgressBar = false;
				busyForm.ShowTimeLeft = false;
				busyForm.Show();

				try
				{
					SubmitCase reporter = new SubmitCase("http://bugs.example/fogbugz/scoutSubmit.asp", "ScoutSubmit User");
					// A newline is appended only when there is extra information, so an empty
					// value adds nothing.
					reporter.ExtraInformation = this._ExtraInformation + (this._ExtraInformation.Length > 0 ? Environment.NewLine : string.Empty);
					reporter.SetException(this._Exception, false, "{0}.{1}.{2}.{3}");

					reporter.Project = "PresentationMode";
					reporter.Area = "Misc";

					if (this.eEmail.Text.Trim().Length > 0)
					{
						reporter.Email = this.eEmail.Text.Trim();
					}

					// An empty reply is shown as plain success; any other reply text is shown as a
					// warning.
					string reply = reporter.Submit();
					if (reply.Length == 0)
					{
						MessageDialog.Display(this, "Crash report submitted", "Success... Crash report submitted successfully.", MessageBoxIcon.Information);
					}
					else
					{
						MessageDialog.Display(this, "Crash report submitted", "Success... Crash reported submitted successfully.\n\nNOTE: CASE KNOWN, REPLY: " + reply, MessageBoxIcon.Warning);
					}

					if (this.chkClosePresentationMode.Checked)
					{
						this.DialogResult = DialogResult.OK;
					}
					else
					{
						this.DialogResult = DialogResult.Cancel;
					}
					this.Close();
				}
				catch (Exception ex)
				{
					busyForm.Close();
					MessageDialog.Display(this, "An error occured", "An error occured while submitting the crash report!\n\nThe error message is: " + ex.Message, MessageBoxIcon.Error);
				}
			}
		}

		private void SaveToDisk()
		{
			if (this.eOutputFileName.Text.Trim().Length == 0)
			{
				MessageDialog.Display(this, "No output filename specified", "Please specify the full path to and name of the file to save the crash report to.", MessageBoxIcon.Error);
				return;
			}

			try
			{
				// An existing file at this path is overwritten; a bad path or access error is
				// caught below and the dialog stays open.
				using (StreamWriter wtr = new StreamWriter(this.eOutputFileName.Text))
				{
					wtr.Write(this.eExceptionInformation.Text);
				}

				MessageDialog.Display(this, "Crash report saved", "The crash report was saved to:\n" + this.eOutputFileName.Text, MessageBoxIcon.Information);
				if (this.chkClosePresentationMode.Checked)
				{
					this.DialogResult = DialogResult.OK;
				}
				else
				{
					this.DialogResult = DialogResult.Cancel;
				}
				this.Close();
			}
			catch (Exception ex)
			{
				MessageDialog.Display(this, "An error occured", "An error occured while saving the crash report to disk:\n"+ex.Message, MessageBoxIcon.Error);
			}
		}

		private void DoNothing()
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		/// <summary>
		/// The blank separator line is added only when the extra information produced at least one
		/// line and an exception is set.
		/// </summary>
		private void UpdateReport()
		{
			List<string> lines = new List<string>();

			// start with the extra information, if there's any...
			foreach (string line in StringUtils.SplitLines(this._ExtraInformation))
			{
				lines.Add(line);
			}

			if (this._Exception != null)
			{
				if (lines.Count > 0)
				{
					lines.Add(string.Empty);
				}
				lines.AddRange(ExceptionUtils.GetExceptionInformation(this._Exception, true));
			}

			this.eExceptionInformation.Text = string.Join(Environment.NewLine, lines.ToArray());
		}
	}
}
