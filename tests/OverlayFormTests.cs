using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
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
		public void QuickHighlightTakesTheDraggedRectangleInAnyDirection()
		{
			using (QuickHighlightForm form = new QuickHighlightForm { Bounds = new Rectangle(0, 0, 400, 300) })
			using (Bitmap still = new Bitmap(400, 300))
			{
				form.Image = still;
				form.HighlightArea = new Rectangle(10, 10, 20, 20);
				form.Show();
				WindowsTests.Pump(300);
				Drag(250, 200, 100, 50);
				Assert.True(form.ReplaceArea);
				Assert.Equal(Rectangle.FromLTRB(100, 50, 250, 200), form.HighlightArea);
				Assert.False(form.Visible);
			}
			using (QuickHighlightForm form = new QuickHighlightForm { Bounds = new Rectangle(0, 0, 400, 300) })
			{
				form.HighlightArea = new Rectangle(10, 10, 20, 20);
				form.Show();
				WindowsTests.Pump(300);
				WindowsTests.Xdotool("mousemove 200 150 key Escape");
				WindowsTests.Pump(300);
				Assert.False(form.ReplaceArea);
				Assert.Equal(new Rectangle(10, 10, 20, 20), form.HighlightArea);
			}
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

		[Fact]
		public void LocateMouseDrawsOnlyInsideItsMarginsAndCloses()
		{
			using (LocateMouseForm form = new LocateMouseForm { Location = new Point(-75, 0), LeftMargin = 75 })
			{
				Assert.Equal(new Size(150, 150), form.Size);
				form.Show();
				WindowsTests.Pump(100);
				using (Bitmap bitmap = new Bitmap(150, 150))
				{
					form.DrawToBitmap(bitmap, new Rectangle(0, 0, 150, 150));
					Func<int, int, bool> red = (x0, x1) => Enumerable.Range(x0, x1 - x0).Any(x => Enumerable.Range(0, 150).Any(y => bitmap.GetPixel(x, y).ToArgb() == Color.Red.ToArgb()));
					Assert.False(red(0, 75));
					Assert.True(red(75, 150));
				}
				WindowsTests.Pump(3000, () => form.IsDisposed || !form.Visible);
				Assert.False(form.Visible);
			}
		}

		[Fact]
		public void CalloutSnapshotFollowsItsTextPointerAndVisibility()
		{
			using (CalloutForm form = new CalloutForm())
			{
				form.State = new Callout { X = 40, Y = 60, Text = "First", PointOnTop = false };
				form.Show();
				WindowsTests.Pump(200);
				Callout state = form.State;
				Assert.Equal(new Point(40, 60), form.Location);
				Assert.Equal("First", state.Text);
				Bitmap bottom = new Bitmap(form.Snapshot);
				Assert.NotEqual(0, bottom.GetPixel(5, 2).A);
				Assert.Equal(0, bottom.GetPixel(5, bottom.Height - 2).A);

				form.State = new Callout { X = 40, Y = 60, Text = "Second, longer", PointOnTop = true };
				Bitmap top = new Bitmap(form.Snapshot);
				Assert.Equal(0, top.GetPixel(5, 2).A);
				Assert.NotEqual(0, top.GetPixel(5, top.Height - 2).A);
				Assert.NotEqual(ColumnsWithInk(bottom), ColumnsWithInk(top));

				form.State = new Callout { X = 40, Y = 60, Text = "Hidden", Visible = false };
				Assert.Null(form.Snapshot);
				Assert.False(form.State.Visible);
			}
		}

		private static int ColumnsWithInk(Bitmap bitmap)
		{
			return Enumerable.Range(0, bitmap.Width).Count(x => Enumerable.Range(25, 30).Any(y => bitmap.GetPixel(x, y).GetBrightness() < 0.3));
		}

		[Fact]
		public void PauseScreenFadesInOnceAndClosesAfterFadingOut()
		{
			ApplicationSettings.Current = TestHome.Defaults();
			using (PauseForm form = new PauseForm { Bounds = new Rectangle(0, 0, 300, 200), PauseTitle = "Break", PauseInformation = "Back soon" })
			{
				int finished = 0;
				form.FinishedFadein += delegate { finished++; };
				form.Fadein();
				WindowsTests.Pump(3000, () => finished > 0);
				WindowsTests.Pump(300);
				Assert.Equal(1, finished);
				Assert.Equal(1.0, form.Opacity, 2);
				form.Fadeout();
				WindowsTests.Pump(3000, () => !form.Visible);
				Assert.False(form.Visible);
				Assert.Equal(1, finished);
			}
		}

		[Fact]
		public void SavedViewsDialogAddsUpdatesAndDeletesViewsInTheSettingsFile()
		{
			Assert.NotNull(TestHome.Folder);
			ApplicationSettings.Current = TestHome.Defaults();
			ApplicationSettings.Current.SavedViews.Add(new SavedView { Name = "Other size", PresenterAreaSize = new Size(1, 1) });
			int zoom = 0;
			using (SavedViewsForm form = new SavedViewsForm())
			{
				form.PresenterArea = new Rectangle(0, 0, 400, 300);
				form.UpdateViewWithCurrentData += view => { view.PresenterAreaSize = new Size(400, 300); view.ZoomArea = new Rectangle(++zoom, 0, 10, 10); };
				form.Show();
				ListBox views = (ListBox)form.Controls.Find("lbViews", true).Single();
				Assert.Empty(views.Items);

				form.Controls.Find("eName", true).Single().Text = "Intro";
				((Button)form.Controls.Find("btAdd", true).Single()).PerformClick();
				form.Controls.Find("eName", true).Single().Text = "Demo";
				((Button)form.Controls.Find("btAdd", true).Single()).PerformClick();
				views.SelectedIndex = 0;
				((Button)form.Controls.Find("btUpdate", true).Single()).PerformClick();
				Assert.Equal(new[] { "Other size", "Intro", "Demo" }, ApplicationSettings.LoadDefault().SavedViews.Select(v => v.Name));
				Assert.Equal(3, ApplicationSettings.LoadDefault().SavedViews[1].ZoomArea.Left);

				views.SelectedIndex = 1;
				Assert.Equal(new[] { "Delete view" }, DialogTests.AnswerMessages(() => ((Button)form.Controls.Find("btDelete", true).Single()).PerformClick(), DialogResult.Yes));
				Assert.Equal(new[] { "Other size", "Intro" }, ApplicationSettings.LoadDefault().SavedViews.Select(v => v.Name));

				views.SelectedIndex = 0;
				((Button)form.Controls.Find("btRestore", true).Single()).PerformClick();
				Assert.Equal("Intro", form.ViewToRestore.Name);
			}
		}
	}
}
