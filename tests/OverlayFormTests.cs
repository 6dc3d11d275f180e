using System.Drawing;
using PresentationMode;
using Xunit;

namespace Tests
{
	public class OverlayFormTests
	{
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
				Drag(204, 140, 254, 140);
				Assert.Equal(new Rectangle(100, 100, 150, 80), reported);
				Drag(175, 80, 125, 60);
				Assert.Equal(new Rectangle(50, 80, 150, 80), form.Area);
				Assert.Equal(form.Area, reported);
			}
		}
	}
}
