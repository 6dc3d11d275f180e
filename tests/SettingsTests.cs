using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PresentationMode;
using Xunit;

namespace Tests
{
	/// <summary>
	/// Points ApplicationData at a folder of the tests' own, once for the whole run.
	/// </summary>
	internal static class TestHome
	{
		public static readonly string Folder = CreateFolder();

		/// <summary>
		/// XDG_CONFIG_HOME must be set before settings code first asks for ApplicationData. Each
		/// run gets a fresh folder, so no earlier saved settings leak in.
		/// </summary>
		private static string CreateFolder()
		{
			string folder = Path.Combine(Path.GetTempPath(), "pmtest" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", folder);
			return folder;
		}

		public static string SettingsFile
		{
			get { return Path.Combine(Folder, "LORVITRA", "PresentationMode", "ApplicationSettings.xml"); }
		}

		public static ApplicationSettings Defaults()
		{
			ApplicationSettings settings = new ApplicationSettings();
			settings.LoadDefaultSettings();
			return settings;
		}

		public static string NewFile(string name, string contents)
		{
			// Each call gets a fresh subfolder, so tests can reuse names like broken.xml.
			string fileName = Path.Combine(Folder, Guid.NewGuid().ToString("N"), name);
			Directory.CreateDirectory(Path.GetDirectoryName(fileName));
			File.WriteAllText(fileName, contents);
			return fileName;
		}
	}

	public class SettingsTests
	{
		[Fact]
		public void OwnHotkeysAreRecognisedInTheKeyDisplaysForm()
		{
			ApplicationSettings settings = TestHome.Defaults();
			// With Ctrl and Shift set, only that exact combination is recognised and plain Ctrl+S
			// is not.
			settings.SavedViewsKey = new KeyboardShortCut(Keys.S, true, false, true, false);
			// The default zoom key Ctrl+Alt+D1 appears in the key display as AltGr+1.
			Assert.True(settings.IsKeyboardShortcutForPresentationMode("AltGr+1"));
			Assert.True(settings.IsKeyboardShortcutForPresentationMode("Shift+Ctrl+S"));
			Assert.False(settings.IsKeyboardShortcutForPresentationMode("Ctrl+S"));
			Assert.True(settings.IgnoreKeyboardShortcut("AltGr+0"));
			// The default list hides Alt+Shift+Tab as the key display writes it.
			Assert.True(settings.IgnoreKeyboardShortcut("Shift+Alt+Tab"));

			// A changed hotkey, as the options dialog saves it.
			settings.ZoomKey = new KeyboardShortCut(Keys.D9, true, true, false, false);
			// The ignore list is built from the hotkeys, so it must be rebuilt after a change.
			// After the rebuild the old AltGr+1 drops out.
			settings.RebuildKeyboardShortcuts();
			Assert.True(settings.IgnoreKeyboardShortcut("AltGr+9"));
			Assert.False(settings.IgnoreKeyboardShortcut("AltGr+1"));
		}

		[Fact]
		public void MappingListTranslatesAndIgnoresPerApplication()
		{
			ApplicationSettings settings = TestHome.Defaults();
			settings.KeyboardShortcuts.Clear();
			// A "keys = text" line translates, and an empty right side ignores. "APP ::" in front
			// of a mapping scopes only that line, while "Viewer ::" alone scopes every line after
			// it. Application names match regardless of case.
			settings.KeyboardShortcuts.AddRange(new[] {
				"Ctrl+C = Copy", "Ctrl+V =", "EDITOR :: Ctrl+Q = Quit editor", "Viewer ::", "Ctrl+C = Copy picture", "Ctrl+W =" });
			settings.RebuildKeyboardShortcuts();

			Assert.Equal("Copy", settings.TranslateKeyboardShortcut("Ctrl+C"));
			// An application without its own entry falls back to the global one.
			Assert.Equal("Copy", settings.TranslateKeyboardShortcut("OTHER::Ctrl+C"));
			Assert.Equal("Copy picture", settings.TranslateKeyboardShortcut("VIEWER::Ctrl+C"));
			Assert.Equal("Quit editor", settings.TranslateKeyboardShortcut("EDITOR::Ctrl+Q"));
			// A key with no mapping comes back unchanged.
			Assert.Equal("Ctrl+Q", settings.TranslateKeyboardShortcut("OTHER::Ctrl+Q"));
			Assert.Equal("Ctrl+Q", settings.TranslateKeyboardShortcut("Ctrl+Q"));

			Assert.True(settings.IgnoreKeyboardShortcut("Ctrl+V"));
			// A global ignore still holds inside an application section.
			Assert.True(settings.IgnoreKeyboardShortcut("VIEWER::Ctrl+V"));
			Assert.True(settings.IgnoreKeyboardShortcut("VIEWER::Ctrl+W"));
			Assert.False(settings.IgnoreKeyboardShortcut("Ctrl+W"));
			// Shift+a is ignored even though the list has no entry for it.
			Assert.True(settings.IgnoreKeyboardShortcut("Shift+a"));
			Assert.False(settings.IgnoreKeyboardShortcut("Ctrl+C"));
		}

		[Fact]
		public void SettingsFileRoundTripsKeysColoursAndViews()
		{
			ApplicationSettings settings = TestHome.Defaults();
			settings.DrawKey = new KeyboardShortCut(Keys.D, true, false, true, false);
			settings.FadeoutColor = Color.FromArgb(255, 10, 20, 30);
			settings.Warnings = WindowsFXWarning.WarningsEnabled | WindowsFXWarning.Scrolling;
			string image = TestHome.NewFile(Path.Combine("images", "slide.png"), "x");
			SavedView view = new SavedView { Name = " Demo ", StaticImageFileName = image, ZoomArea = new Rectangle(1, 2, 30, 40), IsZoomed = true };
			view.Callouts.Add(new Callout { X = 5, Y = 6, Text = "Look here", PointOnTop = true });
			settings.SavedViews.Add(view);

			// The settings file sits beside the images folder, so the image path is stored
			// relative to it.
			string fileName = Path.Combine(Path.GetDirectoryName(Path.GetDirectoryName(image)), "settings.xml");
			settings.SaveToFile(fileName);
			string xml = File.ReadAllText(fileName);
			Assert.Contains("<static_image_filename>images" + Path.DirectorySeparatorChar + "slide.png</static_image_filename>", xml);
			// Saving leaves the in-memory path absolute.
			Assert.Equal(image, view.StaticImageFileName);

			ApplicationSettings loaded = ApplicationSettings.LoadFromFile(fileName);
			// ToString puts Shift before Ctrl.
			Assert.Equal("Ctrl+Shift+D".Replace("Ctrl+Shift", "Shift+Ctrl"), loaded.DrawKey.ToString());
			Assert.Equal("Ctrl+Alt+D1", loaded.ZoomKey.ToString());
			Assert.Equal(Color.FromArgb(255, 10, 20, 30).ToArgb(), loaded.FadeoutColor.ToArgb());
			Assert.Equal(WindowsFXWarning.WarningsEnabled | WindowsFXWarning.Scrolling, loaded.Warnings);
			SavedView loadedView = loaded.SavedViews.Single();
			Assert.Equal("Demo", loadedView.Name);
			Assert.Equal(image, loadedView.StaticImageFileName);
			Assert.Equal(new Rectangle(1, 2, 30, 40), loadedView.ZoomArea);
			Assert.Equal("Look here", loadedView.Callouts.Single().Text);
			Assert.True(loadedView.Callouts.Single().PointOnTop);
		}

		[Fact]
		public void MalformedSettingsFileFallsBackToDefaults()
		{
			string fileName = TestHome.NewFile("broken.xml", "<ApplicationSettings><key_zoom");
			string prompt = null;
			// LoadFromFile blocks in a modal prompt. A Forms timer still ticks through that
			// dialog's message loop and answers No.
			Timer answer = new Timer { Interval = 100 };
			answer.Tick += delegate {
				foreach (MessageDialog dialog in Application.OpenForms.OfType<MessageDialog>().ToArray())
				{
					prompt = dialog.Controls.OfType<Label>().Single().Text;
					dialog.DialogResult = DialogResult.No;
				}
			};
			answer.Start();
			ApplicationSettings loaded = ApplicationSettings.LoadFromFile(fileName);
			answer.Dispose();
			Assert.Contains("problem loading the application settings", prompt);
			// After No, defaults are returned and the broken file is left as it was.
			Assert.Equal("Ctrl+Alt+D1", loaded.ZoomKey.ToString());
			Assert.Equal("<ApplicationSettings><key_zoom", File.ReadAllText(fileName));
		}

		[Fact]
		public void UtilitiesShrinkSizesAndRelatePaths()
		{
			// Scaled by the smaller ratio to keep the aspect: 800x400 into 400x400 is x0.5, giving
			// 400x200.
			Assert.Equal(new Size(400, 200), Utilities.ShrinkSize(new Size(800, 400), new Size(400, 400)));
			// Smaller sizes are enlarged too: 50x100 into 400x200 takes the smaller of 8 and 2,
			// giving 100x200.
			Assert.Equal(new Size(100, 200), Utilities.ShrinkSize(new Size(50, 100), new Size(400, 200)));
			char s = Path.DirectorySeparatorChar;
			Assert.Equal(".." + s + "c" + s + "f.txt", Utilities.GetRelativePath(s + "a" + s + "c" + s + "f.txt", s + "a" + s + "b"));
			Assert.Equal("f.txt", Utilities.GetRelativePath(s + "a" + s + "f.txt", s + "a"));
			// A trailing separator on the base folder gives the same result.
			Assert.Equal(".." + s + "f.txt", Utilities.GetRelativePath(s + "a" + s + "f.txt", s + "a" + s + "b" + s));
			Assert.Throws<ArgumentNullException>(() => Utilities.GetRelativePath(" ", s + "a"));
		}
	}
}
