using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using PresentationMode;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The program's features, run as start.sh runs it (through the see-through windows stand-in), on
	/// two 800x600 monitors side by side (left: presenter, right: mirror; the test command sets
	/// them up), driven by its hotkeys.
	/// </summary>
	public class MainFormTests
	{
		private static Bitmap Screen(Rectangle area)
		{
			Bitmap bitmap = new Bitmap(area.Width, area.Height);
			using (Graphics graphics = Graphics.FromImage(bitmap))
			{
				graphics.CopyFromScreen(area.Location, Point.Empty, area.Size);
			}
			return bitmap;
		}

		/// <summary>
		/// How many points of a 10 px grid over the mirror show the colour.
		/// </summary>
		private static int MirrorPoints(Color color)
		{
			return MirrorPoints(c => c.ToArgb() == color.ToArgb());
		}

		private static int MirrorPoints(Func<Color, bool> match)
		{
			using (Bitmap mirror = Screen(new Rectangle(800, 0, 800, 600)))
			{
				int count = 0;
				for (int x = 5; x < 800; x += 10)
					for (int y = 5; y < 600; y += 10)
						if (match(mirror.GetPixel(x, y)))
							count++;
				return count;
			}
		}

		/// <summary>
		/// The key display's yellow.
		/// </summary>
		private static readonly Func<Color, bool> KeyDisplay = c => c.R > 150 && c.G > 150 && c.B < 60;

		private static Color MirrorPixel(int x, int y)
		{
			using (Bitmap pixel = Screen(new Rectangle(800 + x, y, 1, 1)))
			{
				return pixel.GetPixel(0, 0);
			}
		}

		/// <summary>
		/// The X, Y, WIDTH and HEIGHT of the window of that name.
		/// </summary>
		private static Func<string, int> Geometry(string windowName)
		{
			string[] lines = WindowsTests.Xdotool("search --onlyvisible --name " + windowName + " getwindowgeometry --shell").Split('\n');
			return name => int.Parse(lines.First(line => line.StartsWith(name + "=")).Substring(name.Length + 1));
		}

		/// <summary>
		/// Waits up to ten seconds for the program to show a window of that title.
		/// </summary>
		private static void WaitForWindow(string title)
		{
			Eventually(title, () => WindowsTests.Xdotool("search --onlyvisible --name \"^" + title + "$\"").Trim().Length > 0, 10000);
			WindowsTests.Pump(300);
		}

		/// <summary>
		/// Waits for the window of that title, then clicks a point of it (counted from its right or
		/// bottom edge when negative).
		/// </summary>
		private static void Click(string title, int x, int y)
		{
			WaitForWindow(title);
			Func<string, int> value = Geometry("\"^" + title + "$\"");
			WindowsTests.Xdotool(string.Format("mousemove {0} {1} click 1", value("X") + (x < 0 ? value("WIDTH") + x : x), value("Y") + (y < 0 ? value("HEIGHT") + y : y)));
			WindowsTests.Pump(800);
		}

		/// <summary>
		/// Clicks a point of the topmost window without a title: an open submenu, or a message
		/// without one.
		/// </summary>
		private static void ClickUntitled(int x, int y)
		{
			string window = WindowsTests.Xdotool("search --onlyvisible --maxdepth 1 --name \"\"").Trim().Split('\n').Last();
			WindowsTests.Xdotool(string.Format("mousemove --window {0} {1} {2} click 1", window, x, y));
			WindowsTests.Pump(1500);
		}

		/// <summary>
		/// Chooses an entry of the tray icon's menu by its place (separators left out), and one of
		/// its submenu, with the keyboard.
		/// </summary>
		private static void Menu(int entry, int subEntry = -1)
		{
			WindowsTests.Xdotool("search --name ^panel$ mousemove --window %1 13 15 click 3");
			WindowsTests.Pump(1500);
			string keys = string.Join(" ", Enumerable.Repeat("Down", entry + 1)) + (subEntry < 0 ? string.Empty : " Right " + string.Join(" ", Enumerable.Repeat("Down", subEntry)));
			WindowsTests.Xdotool("key --delay 150 " + keys + " Return");
			WindowsTests.Pump(1500);
		}

		private static void Type(string text)
		{
			WindowsTests.Xdotool("type --delay 20 \"" + text + "\"");
		}

		/// <summary>
		/// Waits (five seconds unless told otherwise) for the program to show what the condition
		/// looks for.
		/// </summary>
		private static void Eventually(string what, Func<bool> condition, int milliseconds = 5000)
		{
			WindowsTests.Pump(milliseconds, condition);
			Assert.True(condition(), what);
		}

		private static void Key(string keys)
		{
			// Held a moment, as a person types, so the key display sees every key.
			WindowsTests.Xdotool("keydown " + keys.Replace("+", " sleep 0.05 keydown ") + " sleep 0.1 keyup " + string.Join(" sleep 0.05 keyup ", Enumerable.Reverse(keys.Split('+'))));
			WindowsTests.Pump(300);
		}

		/// <summary>
		/// Saves the settings the program starts with: displays 0 and 1, no splash or warnings.
		/// </summary>
		private static ApplicationSettings Settings(string images)
		{
			ApplicationSettings settings = TestHome.Defaults();
			settings.MirrorScreenIndex = 1;
			settings.ShowSplashScreen = false;
			settings.Warnings = 0;
			settings.ImageFolder = images;
			return settings;
		}

		/// <summary>
		/// Shows a presenter form of that colour, starts the program, runs the steps and ends the
		/// program.
		/// </summary>
		private static void RunProgram(Rectangle bounds, Color colour, Action<Form, Process> steps, string home = null)
		{
			Assert.Equal(2, System.Windows.Forms.Screen.AllScreens.Length);
			using (Form presenter = new Form { FormBorderStyle = FormBorderStyle.None, StartPosition = FormStartPosition.Manual, Bounds = bounds, BackColor = colour })
			using (Process program = StartProgram(home))
			{
				try
				{
					presenter.Show();
					steps(presenter, program);
				}
				finally
				{
					if (!program.HasExited)
						program.Kill();
					program.WaitForExit();
					WindowsTests.Pump(500);
				}
			}
		}

		/// <summary>
		/// Points at the middle of the presenter form and waits until the mirror shows it there.
		/// </summary>
		private static void WaitForMirror(Form presenter)
		{
			int x = presenter.Left + presenter.Width / 2;
			int y = presenter.Top + presenter.Height / 2;
			WindowsTests.Xdotool(string.Format("mousemove {0} {1}", x, y));
			WindowsTests.Pump(15000, () => MirrorPixel(x, y).ToArgb() == presenter.BackColor.ToArgb());
			WindowsTests.Pump(500);
		}

		private static Process StartProgram(string home = null)
		{
			// Nothing left on screen from an earlier program may pass for the mirror.
			using (Process clear = Process.Start("xsetroot", "-solid black"))
			{
				clear.WaitForExit();
			}
			// The tray icon needs a system tray, as start.sh gives it.
			if (WindowsTests.Xdotool("search --name ^panel$").Trim().Length == 0)
			{
				Process.Start("trayer", "--edge bottom --align left --widthtype pixel --width 100 --heighttype pixel --height 28");
				WindowsTests.Pump(10000, () => WindowsTests.Xdotool("search --name ^panel$").Trim().Length > 0);
			}
			string folder = Path.GetDirectoryName(typeof(MainFormTests).Assembly.Location);
			ProcessStartInfo start = new ProcessStartInfo("mono", "LayeredWindowsHost.exe") { WorkingDirectory = folder, UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
			start.EnvironmentVariables["XDG_CONFIG_HOME"] = TestHome.Folder;
			// Crash reports go through a port of this machine where nothing listens.
			TcpListener closed = new TcpListener(IPAddress.Loopback, 0);
			closed.Start();
			start.EnvironmentVariables["http_proxy"] = "http://127.0.0.1:" + ((IPEndPoint)closed.LocalEndpoint).Port;
			closed.Stop();
			if (home != null)
				start.EnvironmentVariables["HOME"] = home;
			Process program = Process.Start(start);
			WindowsTests.Pump(20000, () => WindowsTests.Xdotool("search --name ^MainForm$").Trim().Length > 0);
			return program;
		}

		[Fact]
		public void MirrorsFreezesZoomsHighlightsTakesScreenshotsAndDraws()
		{
			string images = Path.Combine(TestHome.Folder, "images" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(images);
			ApplicationSettings settings = Settings(images);
			settings.ScreenshotKey = new KeyboardShortCut(Keys.D6, true, true, false, false);
			settings.HighlightKey = new KeyboardShortCut(Keys.D7, true, true, false, false);
			settings.DrawKey = new KeyboardShortCut(Keys.D8, true, true, false, false);
			settings.SaveDefault();

			RunProgram(new Rectangle(100, 100, 200, 150), Color.Red, (presenter, program) =>
			{
				WaitForMirror(presenter);

				// Mirroring: the red form shows on the mirror at the same place.
				Eventually("mirrored", () => MirrorPoints(Color.Red) >= 250 && MirrorPoints(Color.Red) <= 350);

				// Freeze: the mirror keeps showing red while the presenter turns blue.
				Key("ctrl+alt+0");
				WindowsTests.Pump(500);
				presenter.BackColor = Color.Blue;
				WindowsTests.Pump(1000);
				Assert.InRange(MirrorPoints(Color.Red), 250, 350);
				Key("ctrl+alt+0");
				Eventually("unfrozen", () => MirrorPoints(Color.Red) == 0 && MirrorPoints(Color.Blue) > 0);
				int unzoomed = MirrorPoints(Color.Blue);

				// Zoom: the area round the pointer fills the mirror at twice the size.
				Key("ctrl+alt+1");
				Eventually("zoomed", () => MirrorPoints(Color.Blue) >= unzoomed * 3 && MirrorPoints(Color.Blue) <= unzoomed * 5);
				Key("ctrl+alt+1");
				Eventually("zoomed out", () => Math.Abs(MirrorPoints(Color.Blue) - unzoomed) <= 30);

				// Highlight: all but the highlight area (50,50 100x100) fades towards the fade colour.
				Key("ctrl+alt+7");
				Eventually("highlighted", () => MirrorPixel(700, 500).ToArgb() == Color.FromArgb(184, 184, 200).ToArgb());
				Assert.InRange(MirrorPoints(Color.Black), 50, 100);
				Assert.Equal(Color.Blue.ToArgb(), MirrorPixel(120, 120).ToArgb());
				Key("ctrl+alt+7");
				Eventually("highlight gone", () => MirrorPixel(700, 500).ToArgb() == Color.Black.ToArgb());

				// Screenshot: its hotkey saves the presenter's display into the image folder.
				Key("ctrl+alt+6");
				WindowsTests.Pump(3000, () => Directory.GetFiles(images).Length > 0);
				string shot = Directory.GetFiles(images).Single();
				Assert.Contains("Screenshot", shot);
				Assert.Equal("BM", System.Text.Encoding.ASCII.GetString(File.ReadAllBytes(shot), 0, 2));
				using (Bitmap saved = new Bitmap(shot))
				{
					Assert.Equal(new Size(800, 600), saved.Size);
					Assert.Equal(Color.Blue.ToArgb(), saved.GetPixel(200, 175).ToArgb());
				}

				// Draw: a stroke on the presenter's display is saved into the image folder on Esc.
				// Mono's balloon takes the keyboard when it opens, so the drawing form opens after it.
				WaitForWindow("Screenshot taken and saved");
				Key("ctrl+alt+8");
				WaitForWindow("DrawForm");
				OverlayFormTests.Drag(400, 400, 500, 400);
				Key("Escape");
				WindowsTests.Pump(3000, () => Directory.GetFiles(images).Length > 1);
				using (Bitmap drawing = new Bitmap(Directory.GetFiles(images).Single(f => f.Contains("Drawing"))))
				{
					Assert.Equal(Color.Blue.ToArgb(), drawing.GetPixel(200, 175).ToArgb());
					Assert.Contains(Enumerable.Range(395, 10), y => drawing.GetPixel(450, y).R > 200 && drawing.GetPixel(450, y).B < 80);
				}
			});
		}
	
		[Fact]
		public void ShowsKeysQuickHighlightsLocatesTheMouseUsesTheRadialMenuAndStartsOnce()
		{
			ApplicationSettings settings = Settings(string.Empty);
			settings.LocateMouseKey = new KeyboardShortCut(Keys.D9, true, true, false, false);
			settings.SaveDefault();
			RunProgram(new Rectangle(300, 200, 200, 150), Color.Blue, (presenter, program) =>
			{
				WaitForMirror(presenter);

				// Key display: Ctrl+S shows on the mirror as the mapping list's "Save"; the
				// program's own hotkeys never show.
				Key("ctrl+alt+0");
				Key("ctrl+alt+0");
				WindowsTests.Pump(500);
				Assert.Equal(0, MirrorPoints(KeyDisplay));
				Key("ctrl+s");
				Eventually("key shown", () => MirrorPoints(KeyDisplay) > 0);
				WindowsTests.Pump(6000, () => MirrorPoints(KeyDisplay) == 0);

				// Keys that arrive together behind a repeat all show: Ctrl+Y ("Redo"), then Ctrl+Y and
				// Ctrl+P at once, which the hook reports within one poll; "Print" gets a row of its own.
				Key("ctrl+y");
				Eventually("key shown", () => MirrorPoints(KeyDisplay) > 0);
				WindowsTests.Xdotool("keydown ctrl sleep 0.05 keydown --delay 0 y p sleep 0.1 keyup --delay 0 p y sleep 0.05 keyup ctrl");
				Eventually("second row", () => KeyDisplay(MirrorPixel(790, 105)));
				WindowsTests.Pump(6000, () => MirrorPoints(KeyDisplay) == 0);

				// Quick highlight: a rectangle dragged on the still becomes the highlight area.
				Key("ctrl+alt+3");
				WindowsTests.Pump(1500);
				OverlayFormTests.Drag(320, 220, 480, 330);
				Eventually("quick highlight", () => MirrorPixel(100, 100).ToArgb() != Color.Black.ToArgb());
				Assert.Equal(Color.Blue.ToArgb(), MirrorPixel(400, 275).ToArgb());
				Assert.NotEqual(Color.Blue.ToArgb(), MirrorPixel(310, 210).ToArgb());
				Assert.NotEqual(Color.Black.ToArgb(), MirrorPixel(100, 100).ToArgb());

				// Locate mouse: circles round the pointer on both displays.
				Key("ctrl+alt+9");
				Func<int> circles = () => { using (Bitmap row = Screen(new Rectangle(800 + 325, 275, 150, 1))) return Enumerable.Range(0, 150).Count(x => row.GetPixel(x, 0).ToArgb() == Color.Red.ToArgb()); };
				WindowsTests.Pump(1500, () => circles() > 0);
				Assert.NotEqual(0, circles());

				// Radial menu: its freeze button (middle of the bottom row) freezes the mirror.
				WindowsTests.Pump(2000);
				Key("ctrl+alt+4");
				WaitForWindow("RadialMenuForm");
				// Its buttons lie on a 48 px grid of its 128 px layout, which Mono scales with the font.
				Func<string, int> value = Geometry("RadialMenuForm");
				double scale = value("WIDTH") / 128.0;
				WindowsTests.Xdotool(string.Format("mousemove {0} {1} click 1", value("X") + (int)(64 * scale), value("Y") + (int)(112 * scale)));
				WindowsTests.Pump(500);
				presenter.BackColor = Color.Green;
				WindowsTests.Pump(800);
				Assert.Equal(0, MirrorPoints(Color.Green));
				Key("ctrl+alt+0");
				Eventually("unfrozen", () => MirrorPoints(Color.Green) > 0);

				// A second start leaves the first running and says so.
				using (Process second = StartProgram())
				{
					Assert.True(second.WaitForExit(15000));
				}
				WindowsTests.Pump(2000);
				Assert.False(program.HasExited);
				Assert.NotEmpty(WindowsTests.Xdotool("search --name \"Already running\"").Trim());
			});
		}
	
		/// <summary>
		/// Double-clicks a view in the saved views dialog, which restores it.
		/// </summary>
		private static void RestoreView(int index)
		{
			Key("ctrl+alt+5");
			WindowsTests.Pump(1000);
			Func<string, int> value = Geometry("\"Saved views\"");
			// The list starts 12 px into the 232 px high client area, below the caption.
			WindowsTests.Xdotool(string.Format("mousemove {0} {1} click --repeat 2 1", value("X") + 40, value("Y") + value("HEIGHT") - 232 + 19 + index * 13));
			WindowsTests.Pump(2500);
		}

		[Fact]
		public void RestoresSavedViewsWithImagesCalloutsAndPause()
		{
			string logo = Picture(Color.Orange);
			ApplicationSettings settings = Settings(string.Empty);
			settings.SavedViewsKey = new KeyboardShortCut(Keys.D5, true, true, false, false);
			// As the program saves them: every field set.
			SavedView images = new SavedView { Name = "Logo", PresenterAreaSize = new Size(800, 600), OverlayImageFileName = logo, OverlayImagePosition = OverlayImagePosition.TopLeft, PauseTitle = string.Empty, PauseInformation = string.Empty };
			images.Callouts.Add(new Callout { X = 100, Y = 300, Text = "Look here" });
			settings.SavedViews.Add(images);
			settings.SavedViews.Add(new SavedView { Name = "Break", PresenterAreaSize = new Size(800, 600), PauseTitle = "Coffee break", PauseInformation = string.Empty, PauseActive = true });
			settings.SavedViews.Add(new SavedView { Name = "Broken", PresenterAreaSize = new Size(800, 600), OverlayImageFileName = TestHome.NewFile("broken.png", "This is no image."), PauseTitle = string.Empty, PauseInformation = string.Empty });
			settings.SaveDefault();

			RunProgram(new Rectangle(600, 400, 100, 100), Color.Blue, (presenter, program) =>
			{
				WaitForMirror(presenter);

				// A view with an overlay image and a callout: both show on the mirror.
				RestoreView(0);
				Assert.Equal(Color.Orange.ToArgb(), MirrorPixel(40, 20).ToArgb());
				Assert.Equal(Color.LightYellow.ToArgb(), MirrorPixel(150, 340).ToArgb());

				// A view with the pause screen: it covers the mirror, and the callout goes.
				RestoreView(1);
				Assert.InRange(MirrorPoints(Color.White), 4000, 4800);
				Assert.NotEqual(0, MirrorPoints(c => c.GetBrightness() < 0.2));
				Assert.NotEqual(Color.LightYellow.ToArgb(), Screen(new Rectangle(150, 340, 1, 1)).GetPixel(0, 0).ToArgb());

				// A view whose overlay image is no image says so.
				RestoreView(2);
				Click("Corrupt image", -46, -21);
			});
		}

		private static string Picture(Color color)
		{
			string fileName = TestHome.NewFile(color.Name + ".png", string.Empty);
			using (Bitmap bitmap = new Bitmap(80, 40))
			{
				using (Graphics graphics = Graphics.FromImage(bitmap))
					graphics.Clear(color);
				bitmap.Save(fileName, System.Drawing.Imaging.ImageFormat.Png);
			}
			return fileName;
		}

		[Fact]
		public void ShowsImagesCalloutsAndPauseAndHidesTheMirrorFromTheTrayMenu()
		{
			string still = Picture(Color.Lime);
			string overlay = Picture(Color.Orange);
			Settings(string.Empty).SaveDefault();
			RunProgram(new Rectangle(600, 300, 100, 100), Color.Red, (presenter, program) =>
			{
				WaitForMirror(presenter);

				// Static image: it replaces the mirror; Clear fades it out; Previous brings it back.
				Menu(5, 1);
				Click("Set static image", 100, 22);
				Type(still);
				Click("Set static image", 250, 81);
				Eventually("static image", () => MirrorPixel(400, 300).ToArgb() == Color.Lime.ToArgb() && MirrorPoints(Color.Red) == 0);
				Menu(5, 0);
				Eventually("static image cleared", () => MirrorPixel(650, 350).ToArgb() == Color.Red.ToArgb());
				Menu(5, 2);
				Eventually("previous static image", () => MirrorPixel(400, 300).ToArgb() == Color.Lime.ToArgb());
				Menu(5, 0);

				// Overlay image: bottom right by default, over the live mirror.
				Menu(5, 3);
				Click("Set overlay image", 248, 38);
				Type(overlay);
				Click("Set overlay image", -60, -23);
				Eventually("overlay image", () => MirrorPixel(780, 590).ToArgb() == Color.Orange.ToArgb() && MirrorPixel(650, 350).ToArgb() == Color.Red.ToArgb());
				Menu(5, 0);
				Eventually("overlay cleared", () => MirrorPixel(780, 590).ToArgb() != Color.Orange.ToArgb());
				Menu(5, 4);
				Eventually("previous overlay image", () => MirrorPixel(780, 590).ToArgb() == Color.Orange.ToArgb());
				Menu(5, 0);

				// Callouts: one added at the top left shows on the mirror until all are cleared.
				Menu(4, 0);
				Eventually("callout", () => MirrorPixel(100, 90).ToArgb() == Color.LightYellow.ToArgb());
				Menu(4, 1);
				Eventually("callouts cleared", () => MirrorPixel(100, 90).ToArgb() != Color.LightYellow.ToArgb());

				// Pause: configured with a title, then toggled on and off.
				Menu(6, 0);
				Click("Configure pause", 100, 40);
				Type("Coffee break");
				Click("Configure pause", 250, 221);
				Menu(6, 1);
				Eventually("paused", () => MirrorPoints(Color.White) > 4000);
				Menu(6, 1);
				Eventually("pause over", () => MirrorPixel(650, 350).ToArgb() == Color.Red.ToArgb());

				// Hide mirrored display: the mirror window goes until it is chosen again.
				Menu(3);
				Eventually("mirror hidden", () => MirrorPoints(Color.Red) == 0);
				Menu(3);
				Eventually("mirror shown", () => MirrorPoints(Color.Red) > 0);
			});
		}

		[Fact]
		public void SavesAViewSavesAndLoadsTheOptionsAndExits()
		{
			ApplicationSettings settings = Settings(string.Empty);
			settings.SavedViewsKey = new KeyboardShortCut(Keys.D5, true, true, false, false);
			settings.SaveDefault();
			string options = Path.Combine(TestHome.Folder, "options" + Guid.NewGuid().ToString("N") + ".xml");
			RunProgram(new Rectangle(300, 200, 200, 150), Color.Blue, (presenter, program) =>
			{
				WaitForMirror(presenter);

				// Saved views: the current view is added under a name to the settings file.
				Key("ctrl+alt+5");
				// (Its caption is drawn by Mono in the window, above the client area.)
				Click("Saved views", 100, -22);
				Type("Opening");
				Click("Saved views", 270, -23);
				Assert.Contains("name=\"Opening\"", File.ReadAllText(TestHome.SettingsFile));
				Click("Saved views", 270, -52);

				// Options > Save to file writes the settings, view included, to the chosen file.
				Menu(0, 1);
				WindowsTests.Xdotool("mousemove 400 250");
				Type(options);
				WindowsTests.Xdotool("key Return");
				Click("Configuration saved", -46, -21);
				Assert.Contains("name=\"Opening\"", File.ReadAllText(options));

				// Options > Load from file: a file with zoom on Ctrl+Alt+9 becomes the current
				// configuration, its hotkeys work and stay off the key display.
				File.WriteAllText(options, File.ReadAllText(options).Replace("<key_zoom key=\"D1\"", "<key_zoom key=\"D9\""));
				Menu(0, 2);
				WindowsTests.Xdotool("mousemove 400 250");
				Type(options);
				WindowsTests.Xdotool("key Return");
				Click("Load configuration\\?", -127, -21);
				Click("Configuration loaded", -46, -21);
				Assert.Contains("<key_zoom key=\"D9\"", File.ReadAllText(TestHome.SettingsFile));
				WindowsTests.Xdotool("mousemove 400 275");
				Key("ctrl+s");
				Eventually("key shown", () => MirrorPoints(KeyDisplay) > 0);
				WindowsTests.Pump(6000, () => MirrorPoints(KeyDisplay) == 0);
				int unzoomed = MirrorPoints(Color.Blue);
				Key("ctrl+alt+9");
				Eventually("zoomed", () => MirrorPoints(Color.Blue) >= unzoomed * 3);
				Assert.Equal(0, MirrorPoints(KeyDisplay));

				// A file cut off in the middle, then "open Windows Explorer" (Yes in the untitled
				// dialog in the middle of the presenter's display), crash the load. It is chosen with
				// the mouse: under Mono a crash in an entry chosen with the keyboard ends the program.
				File.WriteAllText(options, "<?xml version=\"1.0\"?>\n<ApplicationSettings><key_zoom key=\"D7\"");
				Menu(0);
				ClickUntitled(50, 58);
				WindowsTests.Xdotool("mousemove 400 250");
				Type(options);
				WindowsTests.Xdotool("key Return");
				Click("Load configuration\\?", -127, -21);
				WindowsTests.Pump(1000);
				ClickUntitled(299, 114);
				// "Submit online" fails while the crash dialog has the focus, as a window manager gives
				// it (the FogBugz server is out of reach): the error is shown, then "Do nothing", and
				// the program goes on.
				WaitForWindow("An error has occured in PresentationMode");
				WindowsTests.Xdotool("search --onlyvisible --name \"^An error has occured in PresentationMode$\" windowfocus --sync");
				Click("An error has occured in PresentationMode", 34, 375);
				Click("An error has occured in PresentationMode", 72, 486);
				Click("An error occured", -46, -21);
				Click("An error has occured in PresentationMode", 34, 278);
				Click("An error has occured in PresentationMode", 72, 486);
				presenter.BackColor = Color.Red;
				Eventually("mirroring again", () => MirrorPoints(Color.Red) > 0);

				// Exit ends the program.
				Menu(10);
				Assert.True(program.WaitForExit(10000));
			});
		}

		[Fact]
		public void WarnsAtStartZoomsAgainFollowsTheMouseAndHidesKeysWhenTheKeyDisplayIsOff()
		{
			// The Windows desktop settings, in Mono's registry of a home of the test's own: window
			// animation on.
			string home = Path.Combine(TestHome.Folder, "home" + Guid.NewGuid().ToString("N"));
			string desktop = Path.Combine(home, ".mono", "registry", "CurrentUser", "control panel", "desktop");
			Directory.CreateDirectory(Path.Combine(desktop, "windowmetrics"));
			File.WriteAllText(Path.Combine(desktop, "values.xml"), "<values><value name=\"UserPreferencesMask\" type=\"bytearray\">kBIDgBAAAAA=</value></values>");
			File.WriteAllText(Path.Combine(desktop, "windowmetrics", "values.xml"), "<values><value name=\"MinAnimate\" type=\"string\">1</value></values>");
			ApplicationSettings settings = Settings(string.Empty);
			settings.Warnings = WindowsFXWarning.Everything;
			settings.ShowKeyboardShortcuts = false;
			// Taken by freeze already.
			settings.LocateMouseKey = new KeyboardShortCut(Keys.D0, true, true, false, false);
			settings.FollowMouseKey = new KeyboardShortCut(Keys.D7, true, true, false, false);
			settings.SaveDefault();

			RunProgram(new Rectangle(150, 150, 100, 100), Color.Blue, (presenter, program) =>
			{
				Click("Error registering hotkey", -46, -21);
				Click("Potential Problems Detected", 248, -22);
				WaitForMirror(presenter);
				int unzoomed = MirrorPoints(Color.Blue);

				// The key display is off: Ctrl+S shows nothing.
				Key("ctrl+s");
				WindowsTests.Pump(800);
				Assert.Equal(0, MirrorPoints(KeyDisplay));

				// Re-zoom: zooms into the last zoom area, wherever the pointer is now.
				Key("ctrl+alt+1");
				Eventually("zoomed", () => MirrorPoints(Color.Blue) >= unzoomed * 3);
				Key("ctrl+alt+1");
				Eventually("zoomed out", () => MirrorPoints(Color.Blue) <= unzoomed + 30);
				WindowsTests.Xdotool("mousemove 600 450");
				Key("ctrl+alt+2");
				Eventually("zoomed again", () => MirrorPoints(Color.Blue) >= unzoomed * 3);
				Key("ctrl+alt+2");
				Eventually("zoomed out again", () => MirrorPoints(Color.Blue) <= unzoomed + 30);

				// Follow mouse: the zoom area goes where the pointer goes.
				Key("ctrl+alt+1");
				Eventually("zoomed where the pointer is", () => MirrorPoints(Color.Blue) == 0);
				Key("ctrl+alt+7");
				WindowsTests.Xdotool("mousemove 200 200");
				Eventually("followed", () => MirrorPoints(Color.Blue) >= unzoomed * 3);
			}, home);
		}
	}
}
