/*
 * Shows a topmost busy dialog with a progress bar, an estimated time left, an optional animated
 * image and an abort button. Load signals FormCreatedEvent, so that field must be assigned before
 * the form loads. The form cancels every close request until CanClose is true, and aborting only
 * sets the Abort flag for callers to read.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

namespace LORVITRA.UI.Windows.Forms
{
	partial class BusyFormForm : Form
	{
		public ManualResetEvent FormCreatedEvent;

		public Image _Image = null;

		public bool VerifyAbort = true;
		public bool CanClose = false;

		bool _FirstShown = true;

		DateTime _StartTime;
		bool _Abort;

		public BusyFormForm()
		{
			InitializeComponent();
		} /* BusyFormForm */

		public bool Abort
		{
			get { return _Abort; }
		} /* Abort */

		public void UpdateTime()
		{
			// Scales elapsed time by remaining over completed progress: Minimum 0, Maximum 100,
			// Value 25 after 10 s gives 10/25*75 = 30 s left.
			TimeSpan NowSpan = DateTime.Now - _StartTime;
			long Ticks;

			if (pbProgress.Value >= pbProgress.Maximum)
				Ticks = 0;
			else if (pbProgress.Value <= pbProgress.Minimum)
			{
				lblTimeLeft.Text = "estimating...";
				return;
			}
			else
				Ticks = NowSpan.Ticks / (pbProgress.Value - pbProgress.Minimum) * (pbProgress.Maximum - pbProgress.Value);

			// Drops the fraction of a second so the label shows whole seconds.
			Ticks -= (Ticks % TimeSpan.TicksPerSecond);

			lblTimeLeft.Text = (new TimeSpan(Ticks)).ToString();
		} /* UpdateTime */

		public void ResetStartTime()
		{
			_StartTime = DateTime.Now;
		} /* ResetStartTime */

		public void EnableAnimation(Image image)
		{
			if (image == null)
				throw new ArgumentNullException("image");

			// A second image is ignored until DisableAnimation clears the first.
			if (_Image == null)
			{
				_Image = image;
				pbAnimation.Image = _Image;

				ImageAnimator.Animate(_Image, Image_Animated);
			} /* if */
		} /* EnableAnimation */

		public void DisableAnimation()
		{
			if (_Image != null)
			{
				ImageAnimator.StopAnimate(_Image, Image_Animated);
				pbAnimation.Image = null;
				_Image = null;
			} /* if */
		} /* DisableAnimation */

		void BusyForm_Load(object sender, EventArgs e)
		{
			FormCreatedEvent.Set();
			ResetStartTime();
		} /* BusyForm_Load */

		void BusyForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// This also blocks the close that btAbort's Cancel dialog result or the Escape key
			// would trigger.
			if (!CanClose)
				e.Cancel = true;
		} /* BusyForm_FormClosing */

		void BusyForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			DisableAnimation();
		} /* BusyForm_FormClosed */

		void btAbort_Click(object sender, EventArgs e)
		{
			if (VerifyAbort)
				if (MessageBox.Show(this, "Really abort?", "Abort?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
					return;

			btAbort.Enabled = false;
			_Abort = true;
		} /* btAbort_Click */

		void Image_Animated(object sender, EventArgs e)
		{
		} /* Image_Animated */

		void BusyFormForm_Shown(object sender, EventArgs e)
		{
			// Restarts the clock on the first display only.
			if (_FirstShown)
			{
				_FirstShown = false;
				ResetStartTime();
			} /* if */
		} /* BusyFormForm_Shown */
	} /* BusyFormForm */
} /* LORVITRA.UI.Windows.Forms */
