using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace LORVITRA.UI.Windows.Forms
{
	/// <summary>
	/// A busy dialog that stays responsive while the calling thread works: the form runs its own
	/// message loop on a thread of its own from Show until Close (or Dispose).
	/// </summary>
	public class BusyForm : IDisposable
	{
		private BusyFormForm _Form;
		private Thread _Thread;
		private Rectangle _Above = Rectangle.Empty;
		private string _Title = "Completing request...";
		private string _Text = "Please wait... completing request...";
		private bool _AllowAbort = true;
		private bool _ShowProgressBar = true;
		private bool _ShowTimeLeft = true;

		public BusyForm()
		{
		} /* BusyForm */

		public string Title
		{
			set { _Title = value; Apply(); }
		} /* Title */

		public string Text
		{
			set { _Text = value; Apply(); }
		} /* Text */

		public bool AllowAbort
		{
			set { _AllowAbort = value; Apply(); }
		} /* AllowAbort */

		public bool ShowProgressBar
		{
			set { _ShowProgressBar = value; Apply(); }
		} /* ShowProgressBar */

		public bool ShowTimeLeft
		{
			set { _ShowTimeLeft = value; Apply(); }
		} /* ShowTimeLeft */

		/// <summary>
		/// The form is shown centred over the given form.
		/// </summary>
		public void CentreAboveForm(Form form)
		{
			if (form == null)
				throw new ArgumentNullException("form");

			_Above = form.Bounds;
			Apply();
		} /* CentreAboveForm */

		/// <summary>
		/// Returns once the form is shown by its own thread. (Under Mono, Load, which sets
		/// FormCreatedEvent, comes before the window exists, and calls made then would run on the
		/// caller's thread.)
		/// </summary>
		public void Show()
		{
			if (_Thread != null)
				return;

			BusyFormForm form = new BusyFormForm();
			form.FormCreatedEvent = new ManualResetEvent(false);
			ManualResetEvent shown = new ManualResetEvent(false);
			form.Shown += delegate { shown.Set(); };
			_Thread = new Thread(delegate() {
				_Form = form;
				ApplyToForm();
				Application.Run(form);
			});
			_Thread.IsBackground = true;
			_Thread.SetApartmentState(ApartmentState.STA);
			_Thread.Start();
			shown.WaitOne();
		} /* Show */

		public void Close()
		{
			BusyFormForm form = _Form;
			if (form != null && _Thread != null)
			{
				form.Invoke((MethodInvoker)delegate() {
					form.CanClose = true;
					form.Close();
					// Mono keeps the form open while a modal form of another thread is active; ending
					// this thread's message loop ends the form all the same.
					Application.ExitThread();
				});
				_Thread.Join();
			}
			_Form = null;
			_Thread = null;
		} /* Close */

		public void Dispose()
		{
			Close();
		} /* Dispose */

		private void Apply()
		{
			BusyFormForm form = _Form;
			if (form != null && form.IsHandleCreated)
				form.Invoke((MethodInvoker)ApplyToForm);
		} /* Apply */

		private void ApplyToForm()
		{
			_Form.Text = _Title;
			_Form.lblWaitMessage.Text = _Text;
			_Form.btAbort.Visible = _AllowAbort;
			_Form.pbProgress.Visible = _ShowProgressBar;
			_Form.lblTimeLeft.Visible = _ShowTimeLeft;
			if (!_Above.IsEmpty)
			{
				_Form.StartPosition = FormStartPosition.Manual;
				_Form.Location = new Point(_Above.Left + (_Above.Width - _Form.Width) / 2, _Above.Top + (_Above.Height - _Form.Height) / 2);
			}
		} /* ApplyToForm */
	} /* BusyForm */
} /* LORVITRA.UI.Windows.Forms */
