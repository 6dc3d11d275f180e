namespace PresentationMode
{
	using System;
	using System.Drawing;

	public class VisualKeyboardShortcut
	{
		#region Constants
		/// <summary>
		/// Indicates the number of steps that the object should take from fully opaque
		/// to fully transparent as it fades.
		/// </summary>
		private const int NUMBER_OF_FADE_STEPS = 10;

		/// <summary>
		/// Indicates the number of seconds before the shortcut has nowhere to go but
		/// start fading.
		/// </summary>
		private const double TIMEOUT_START_FADE = 5;

		/// <summary>
		/// Indicates the number of seconds before the shortcut moves to the right to
		/// get off the screen.
		/// </summary>
		private const double TIMEOUT_DISAPPEAR = 0.5;
		#endregion

		#region Private Members
		private string _Shortcut;

		private int _TargetYPosition;
		private int _CurrentYPosition;
		private int _CurrentXPosition;

		private DateTime _AddedAt;

		private Size _MirroredAreaSize;
		private int _Multiplier;

		private static Font _Font = new Font("Verdana", 24, FontStyle.Bold, GraphicsUnit.Pixel);
		private static Brush _BackgroundBrush = new SolidBrush(Color.FromArgb(192, 255, 255, 0));
		#endregion

		#region Constructor
		public VisualKeyboardShortcut(Size mirroredAreaSize, string shortcut)
		{
			if (shortcut == null || shortcut.Trim().Length == 0)
			{
				throw new ArgumentNullException("shortcut");
			}

			_MirroredAreaSize = mirroredAreaSize;

			_Shortcut = shortcut;

			_TargetYPosition = 0;

			// Int32.MaxValue marks a label that has not been placed yet; the first TargetYPosition
			// assignment puts it straight at its target instead of animating from far off screen.
			_CurrentYPosition = Int32.MaxValue;

			_CurrentXPosition = 200;

			_AddedAt = DateTime.Now;

			_Multiplier = 1;
		}
		#endregion

		#region Methods
		/// <summary>
		/// Draw the illustrated shorcut.
		/// </summary>
		/// <param name="g">The graphics object to draw on.</param>
		public void Draw(Graphics g)
		{
			if (g == null)
			{
				throw new ArgumentNullException("g");
			}

			// Get the string that should be drawn
			string theString = (_Multiplier > 1 ? String.Format("{0} x {1}", _Multiplier, _Shortcut) : _Shortcut);

			// Measure it, set the minimum width
			SizeF stringSize = g.MeasureString(theString, _Font);
			if (stringSize.Width < 100)
			{
				stringSize.Width = 100;
			}

			// The label is right-aligned with an 8 pixel margin, and because of the minimum width
			// above the box is always at least 100 pixels wide.
			int mirrorXTarget = Convert.ToInt32(_MirroredAreaSize.Width - 8 - stringSize.Width);
			int mirrorYTarget = 8 + _CurrentYPosition;

			// Time since the shortcut was added decides how far it has moved off screen
			double secondsPassedSinceTargetReached = (DateTime.Now - _AddedAt).TotalSeconds;
			double animateRightFactor = 0;
			if (secondsPassedSinceTargetReached <= TIMEOUT_START_FADE)
			{
				animateRightFactor = 1;
			}
			else if (secondsPassedSinceTargetReached <= TIMEOUT_DISAPPEAR + TIMEOUT_START_FADE)
			{
				// Over the half second after the 5 second hold, the factor drops linearly from 1
				// to 0. Example: at 5.25 seconds it is 0.5, so the label is shifted by a quarter
				// of the area width.
				animateRightFactor = 1 - (secondsPassedSinceTargetReached - TIMEOUT_START_FADE)/TIMEOUT_DISAPPEAR;
			}
			else
			{
				animateRightFactor = 0;
			}

			// When the factor reaches 0 the label has moved half the area width to the right.
			int animateRightAmount = Convert.ToInt32((_MirroredAreaSize.Width*0.5)*(1 - animateRightFactor));

			// Finally draw the values
			g.FillRectangle(_BackgroundBrush, animateRightAmount + (_CurrentXPosition + mirrorXTarget) - 4, mirrorYTarget - 4, _MirroredAreaSize.Width - mirrorXTarget, 40);
			g.DrawRectangle(Pens.Black, animateRightAmount + (_CurrentXPosition + mirrorXTarget) - 4, mirrorYTarget - 4, _MirroredAreaSize.Width - mirrorXTarget, 40);
			g.DrawString(theString, _Font, Brushes.Black, animateRightAmount + _CurrentXPosition + mirrorXTarget, mirrorYTarget);

			// Update _CurrentYPosition
			int dif = _CurrentYPosition - _TargetYPosition;
			if (Math.Abs(dif) < 2)
			{
				_CurrentYPosition = _TargetYPosition;
			}
			else
			{
				// Each frame closes half of the remaining vertical gap and snaps into place once
				// the gap is under 2, so the label eases in without overshooting.
				_CurrentYPosition -= dif/2;
			}

			// The horizontal offset starts at 200 and halves each frame (200, 100, 50, ...), which
			// slides the label in from the right.
			_CurrentXPosition /= 2;
		}

		/// <summary>
		/// Adds to (increments) the multiplier, and marks the added-at time as now, thus
		/// resetting the fade counter.
		/// </summary>
		public void AddToMultiplier()
		{
			_Multiplier++;
			_AddedAt = DateTime.Now;
		}

		/// <summary>
		/// Timeout this shortcut immediately (i.e. start fading).
		/// </summary>
		public void TimeoutNow()
		{
			if ((DateTime.Now - _AddedAt).TotalSeconds < TIMEOUT_START_FADE)
			{
				// Backdating the added-at time jumps straight to the fade phase, and a label that
				// is already fading is left alone.
				_AddedAt = DateTime.Now.AddSeconds(-TIMEOUT_START_FADE);
			}
		}
		#endregion

		#region Properties
		public bool IsTimedout
		{
			get
			{
				return (DateTime.Now - _AddedAt).TotalSeconds >= TIMEOUT_START_FADE + TIMEOUT_DISAPPEAR;
			}
		}

		public bool IsFading
		{
			get
			{
				return (DateTime.Now - _AddedAt).TotalSeconds >= TIMEOUT_START_FADE;
			}
		}

		public int TargetYPosition
		{
			get
			{
				return _TargetYPosition;
			}
			set
			{
				_TargetYPosition = value;
				// Only the first target assignment moves the label at once; later ones are reached
				// through the halving step in Draw.
				if (_CurrentYPosition == Int32.MaxValue)
				{
					_CurrentYPosition = value;
				}
			}
		}

		public string Shortcut 
		{
			get
			{
				return _Shortcut;
			}
		}
		#endregion
	}
}
