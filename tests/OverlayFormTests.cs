using System.Drawing;
using PresentationMode;
using Xunit;

namespace Tests
{
	public class OverlayFormTests
	{
		/// <summary>
		/// Presses at the first point, passes through the midpoint and releases at the second.
		/// Messages are pumped after each step so the form handles every mouse event before the
		/// next one arrives.
		/// </summary>
		internal static void Drag(int x1, int y1, int x2, int y2)
		{
			WindowsTests.Xdotool(string.Format("mousemove {0} {1} mousedown 1", x1, y1));
			WindowsTests.Pump(150);
			WindowsTests.Xdotool(string.Format("mousemove {0} {1}", (x1 + x2) / 2, (y1 + y2) / 2));
			WindowsTests.Pump(150);
			WindowsTests.Xdotool(string.Format("mousemove {0} {1} mouseup 1", x2, y2));
			WindowsTests.Pump(300);
		}

		[Fact]
		public void HighlightFrameResizesByItsEdgesAndMovesByItsTab()
		{
			using (HighlightAreaForm form = new HighlightAreaForm { Bounds = new Rectangle(0, 0, 400, 300), Area = new Rectangle(100, 100, 100, 80) })
			{
				Rectangle reported = Rectangle.Empty;
				form.AreaChanged += area => reported = area;
				form.Show();
				WindowsTests.Pump(300);
				// Four pixels right of the right edge at x=200 grabs that edge. Dragging it 50 px
				// widens the area from 100 to 150.
				Drag(204, 140, 254, 140);
				Assert.Equal(new Rectangle(100, 100, 150, 80), reported);
				// The tab sits above the top edge at y=100. Moving it by -50,-20 shifts the area
				// to 50,80 and keeps its size.
				Drag(175, 80, 125, 60);
				Assert.Equal(new Rectangle(50, 80, 150, 80), form.Area);
				Assert.Equal(form.Area, reported);
			}
		}

		[Fact]
		public void DrawFormPreviewsACtrlDragUnderThePointerOnTheRightDisplay()
		{
			using (DrawForm form = new DrawForm { Bounds = new Rectangle(800, 0, 400, 300), BackColor = Color.White, Image = new Bitmap(400, 300) })
			using (Bitmap shot = new Bitmap(400, 300))
			{
				form.Show();
				WindowsTests.Pump(300);
				// The form starts at x=800, so screen point 900,100 is form point 100,100.
				WindowsTests.Xdotool("mousemove 900 100 keydown ctrl mousedown 1");
				WindowsTests.Pump(150);
				WindowsTests.Xdotool("mousemove 1000 200");
				WindowsTests.Pump(300);
				using (Graphics graphics = Graphics.FromImage(shot))
				{
					graphics.CopyFromScreen(new Point(800, 0), Point.Empty, shot.Size);
				}
				// The button is released only after the screenshot, so the preview is still on
				// screen when it is taken.
				WindowsTests.Xdotool("mouseup 1 keyup ctrl");
				// The XOR frame runs round the dragged rectangle, 100,100 to 200,200 on the form.
				Assert.NotEqual(Color.White.ToArgb(), shot.GetPixel(150, 100).ToArgb());
				Assert.Equal(Color.White.ToArgb(), shot.GetPixel(150, 150).ToArgb());
			}
		}
	}
}
