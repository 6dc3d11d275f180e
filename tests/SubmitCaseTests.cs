using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using LORVITRA.Integration.FogBugz;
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
			string script = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(SubmitCaseTests).Assembly.Location), "..", "..", "..", "..", "stubs", "fogbugz", "scoutsubmit.py"));
			Process server = Process.Start(new ProcessStartInfo("python3", "\"" + script + "\" 0") { UseShellExecute = false, RedirectStandardOutput = true });
			string line = server.StandardOutput.ReadLine();
			port = int.Parse(line.Substring(line.LastIndexOf(':') + 1));
			return server;
		}

		[Fact]
		public void SubmitsNewAndKnownCasesAndReportsErrors()
		{
			int port;
			IWebProxy proxy = WebRequest.DefaultWebProxy;
			using (Process server = StartScoutSubmit(out port))
			{
				try
				{
					WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port);
					Func<SubmitCase> report = () =>
					{
						SubmitCase submitCase = new SubmitCase("http://bugs.example/fogbugz/scoutSubmit.asp", "ScoutSubmit User");
						submitCase.Project = "PresentationMode";
						submitCase.Area = "Misc";
						submitCase.ExtraInformation = "Zoomed in" + Environment.NewLine;
						return submitCase;
					};
					Exception crash;
					try { throw new InvalidOperationException("Image folder vanished"); } catch (Exception ex) { crash = ex; }

					SubmitCase first = report();
					first.SetException(crash, false, "{0}.{1}");
					Assert.Equal(string.Empty, first.Submit());
					SubmitCase second = report();
					second.SetException(crash, false, "{0}.{1}");
					Assert.Equal("Case 1 is known, reported 2 times", second.Submit());

					InvalidOperationException refused = Assert.Throws<InvalidOperationException>(() => report().Submit());
					Assert.Contains("Description", refused.Message);
				}
				finally
				{
					WebRequest.DefaultWebProxy = proxy;
					server.Kill();
				}
			}
			Assert.ThrowsAny<WebException>(() => new SubmitCase("http://127.0.0.1:" + port + "/scoutSubmit.asp", "user").Submit());
		}
	}
}
