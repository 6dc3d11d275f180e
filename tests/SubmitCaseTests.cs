using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Linq;
using System.Windows.Forms;
using PresentationMode;
using Xunit;

namespace Tests
{
	public class SubmitCaseTests
	{
		/// <summary>
		/// Starts the ScoutSubmit stand-in of stubs/ on a free port of this machine.
		/// </summary>
		internal static Process StartScoutSubmit(out int port)
		{
			// The first line the script prints must end with a colon and the port number, so
			// "...:8123" gives 8123.
			string script = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(SubmitCaseTests).Assembly.Location), "..", "..", "..", "..", "stubs", "fogbugz", "scoutsubmit.py"));
			// Argument 0 asks the script for a free port, so parallel runs need no fixed one.
			Process server = Process.Start(new ProcessStartInfo("python3", "\"" + script + "\" 0") { UseShellExecute = false, RedirectStandardOutput = true });
			string line = server.StandardOutput.ReadLine();
			port = int.Parse(line.Substring(line.LastIndexOf(':') + 1));
			return server;
		}

		[Fact]
		public void CrashDialogSubmitsOnline()
		{
			int port;
			// The default proxy is process-wide, so it is kept here and restored in finally for
			// later tests.
			IWebProxy proxy = WebRequest.DefaultWebProxy;
			using (Process server = StartScoutSubmit(out port))
			using (ExceptionForm form = new ExceptionForm())
			{
				try
				{
					// Every web request now goes through the local server as its proxy, so the
					// submission reaches it whatever host the dialog names.
					WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port);
					Exception crash;
					// Thrown and caught so the exception carries a stack trace, as a real crash
					// would.
					try { throw new InvalidOperationException("Image folder vanished"); } catch (Exception ex) { crash = ex; }
					form.Exception = crash;
					form.Show();
					((RadioButton)form.Controls.Find("rbReportOnline", true).Single()).Checked = true;
					Button ok = (Button)form.Controls.Find("btOK", true).Single();
					// Exactly one message must appear; success also closes the dialog.
					Assert.Equal(new[] { "Crash report submitted" }, DialogTests.AnswerMessages(() => ok.PerformClick(), DialogResult.OK));
					Assert.False(form.Visible);
				}
				finally
				{
					WebRequest.DefaultWebProxy = proxy;
					// Disposing a Process does not end it, so the server is killed before the
					// using ends.
					server.Kill();
				}
			}
		}

		[Fact]
		public void CrashDialogShowsTheReportAndSavesItToDisk()
		{
			Exception crash;
			try { throw new InvalidOperationException("Image folder vanished", new IOException("Disk gone")); } catch (Exception ex) { crash = ex; }
			string fileName = TestHome.NewFile("report.txt", string.Empty);
			using (ExceptionForm form = new ExceptionForm())
			{
				form.ExtraInformation = "Presenter area: 0,0 : 800x600" + Environment.NewLine + "Mirrored area: 800,0 : 800x600";
				form.Exception = crash;
				// The report begins with the extra information lines, then a blank line, then the
				// exception: index 1 is the second extra line, 2 the blank, 3 the exception
				// header.
				string[] lines = form.Report.Split(new[] { Environment.NewLine }, StringSplitOptions.None);
				Assert.Equal("Mirrored area: 800,0 : 800x600", lines[1]);
				Assert.Equal(string.Empty, lines[2]);
				Assert.Equal("System.InvalidOperationException: Image folder vanished", lines[3]);
				Assert.Contains("System.IO.IOException: Disk gone", lines);

				form.Show();
				((RadioButton)form.Controls.Find("rbSaveToDisk", true).Single()).Checked = true;
				// A blank name counts as none: the dialog warns and stays open.
				form.Controls.Find("eOutputFileName", true).Single().Text = " ";
				Button ok = (Button)form.Controls.Find("btOK", true).Single();
				Assert.Equal(new[] { "No output filename specified" }, DialogTests.AnswerMessages(() => ok.PerformClick(), DialogResult.OK));
				Assert.True(form.Visible);
				form.Controls.Find("eOutputFileName", true).Single().Text = fileName;
				Assert.Equal(new[] { "Crash report saved" }, DialogTests.AnswerMessages(() => ok.PerformClick(), DialogResult.OK));
				Assert.Equal(form.Report, File.ReadAllText(fileName));
			}
		}
	}
}
