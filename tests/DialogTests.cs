using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PresentationMode;
using PresentationMode.Controls;
using Xunit;

namespace Tests
{
	public class DialogTests
	{
		private static T Find<T>(Control parent, string name) where T : Control
		{
			return (T)parent.Controls.Find(name, true).Single();
		}

		/// <summary>
		/// Answers every MessageDialog that opens while action runs, and returns the texts shown.
		/// </summary>
		internal static string[] AnswerMessages(Action action, DialogResult answer)
		{
			System.Collections.Generic.List<string> texts = new System.Collections.Generic.List<string>();
			Timer timer = new Timer { Interval = 100 };
			timer.Tick += delegate {
				foreach (MessageDialog dialog in Application.OpenForms.OfType<MessageDialog>().Where(d => d.Visible).ToArray())
				{
					texts.Add(dialog.Text);
					dialog.DialogResult = answer;
				}
			};
			timer.Start();
			try
			{
				action();
			}
			finally
			{
				timer.Dispose();
			}
			return texts.ToArray();
		}

		[Fact]
		public void OptionsDialogShowsTheSettingsRefusesDuplicatesAndSaves()
		{
			File.Delete(TestHome.SettingsFile);
			ApplicationSettings.Current = TestHome.Defaults();
			// A display no longer attached is shown unselected.
			ApplicationSettings.Current.MirrorScreenIndex = 5;
			using (ConfigurationDialog dialog = new ConfigurationDialog())
			{
				dialog.Show();
				Assert.Equal(-1, Find<ComboBox>(dialog, "cbMirroredDisplays").SelectedIndex);
				KeyboardShortCutControl zoom = Find<KeyboardShortCutControl>(dialog, "kscZoomToggle");
				KeyboardShortCutControl draw = Find<KeyboardShortCutControl>(dialog, "kscDrawMode");
				Assert.Equal("Ctrl+Alt+D1", zoom.KeyboardShortCut.ToString());
				Assert.Equal(Keys.None, draw.KeyboardShortCut.MainKey);
				Assert.Equal(ApplicationSettings.Current.KeyboardShortcuts.ToArray(), Find<TextBox>(dialog, "eKeyboardShortcutMappings").Lines);
				Assert.Equal(Color.Lavender.ToArgb(), Find<Panel>(dialog, "paFadeoutColor").BackColor.ToArgb());

				draw.KeyboardShortCut = new KeyboardShortCut(Keys.D1, true, true, false, false);
				string[] messages = AnswerMessages(() => Find<Button>(dialog, "btOK").PerformClick(), DialogResult.OK);
				Assert.Equal(new[] { "Duplicate keyboard shortcuts" }, messages);
				Assert.Equal(Color.FromArgb(255, 128, 128), zoom.BackColor);
				Assert.Equal(Color.FromArgb(255, 128, 128), draw.BackColor);
				Assert.False(File.Exists(TestHome.SettingsFile));

				draw.KeyboardShortCut = new KeyboardShortCut(Keys.D, true, true, false, false);
				Find<Button>(dialog, "btOK").PerformClick();
				Assert.Equal(DialogResult.OK, dialog.DialogResult);
			}
			Assert.Contains("Ctrl+Alt+D", ApplicationSettings.LoadDefault().DrawKey.ToString());
		}

		[Fact]
		public void ImageDialogsAcceptImagesAndRefuseOtherFiles()
		{
			ApplicationSettings.Current = TestHome.Defaults();
			string picture = TestHome.NewFile("picture.png", "");
			using (Bitmap bitmap = new Bitmap(30, 20))
			{
				bitmap.Save(picture, ImageFormat.Png);
			}
			string text = TestHome.NewFile("notes.txt", "This is no image.");

			using (SetOverlayImageForm overlay = new SetOverlayImageForm())
			using (SetStaticImageForm still = new SetStaticImageForm())
			{
				foreach (Form form in new Form[] { overlay, still })
				{
					form.Show();
					Find<TextBox>(form, "eFileName").Text = picture;
					Assert.True(Find<Button>(form, "btOK").Enabled);
					Find<TextBox>(form, "eFileName").Text = text;
					Assert.False(Find<Button>(form, "btOK").Enabled);
				}
				Find<TextBox>(still, "eFileName").Text = picture;
				Assert.Equal(picture, still.FileName);
			}
		}
	}
}
