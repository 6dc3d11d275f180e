using System;
using System.Collections.Specialized;
using System.Net;
using System.Reflection;
using System.Text;
using System.Xml;

using LORVITRA.Exceptions;

namespace LORVITRA.Integration.FogBugz
{
	/// <summary>
	/// Submits a crash report as a case through FogBugz' ScoutSubmit page. Cases with the same
	/// description are merged by the server into one.
	/// </summary>
	public class SubmitCase
	{
		private String _Url;
		private String _UserName;
		private String _Description = String.Empty;
		private String _Details = String.Empty;
		private String _ExtraInformation = String.Empty;
		private String _Project = String.Empty;
		private String _Area = String.Empty;
		private String _Email = String.Empty;

		public SubmitCase(String url, String userName)
		{
			_Url = url;
			_UserName = userName;
		}

		/// <summary>
		/// Text put before the exception details
		/// </summary>
		public String ExtraInformation
		{
			get { return _ExtraInformation; }
			set { _ExtraInformation = value; }
		}

		public String Project
		{
			get { return _Project; }
			set { _Project = value; }
		}

		public String Area
		{
			get { return _Area; }
			set { _Area = value; }
		}

		public String Email
		{
			get { return _Email; }
			set { _Email = value; }
		}

		/// <summary>
		/// Describes the case by the exception: the description names the entry assembly's version
		/// (formatted with versionFormat from major, minor, build and revision), the exception's
		/// type and message; the details hold its type, message and stack trace.
		/// </summary>
		public void SetException(Exception exception, Boolean includeInnerExceptions, String versionFormat)
		{
			Assembly assembly = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
			Version version = assembly.GetName().Version;
			String versionText = String.Format(versionFormat, version.Major, version.Minor, version.Build, version.Revision);
			_Description = String.Format("{0} {1}: {2}: {3}", assembly.GetName().Name, versionText, exception.GetType().FullName, exception.Message);
			_Details = String.Join(Environment.NewLine, new System.Collections.Generic.List<String>(ExceptionUtils.GetExceptionInformation(exception, includeInnerExceptions)).ToArray());
		}

		/// <summary>
		/// Sends the case. Returns an empty string for a new case and the server's message for a
		/// case it already knows; throws when the server answers with an error or can't be reached.
		/// </summary>
		public String Submit()
		{
			NameValueCollection fields = new NameValueCollection();
			fields["ScoutUserName"] = _UserName;
			fields["ScoutProject"] = _Project;
			fields["ScoutArea"] = _Area;
			fields["Description"] = _Description;
			fields["Extra"] = _ExtraInformation + _Details;
			fields["Email"] = _Email;
			fields["ScoutDefaultMessage"] = String.Empty;
			fields["FriendlyResponse"] = "0";

			byte[] reply;
			using (WebClient client = new WebClient())
			{
				reply = client.UploadValues(_Url, "POST", fields);
			}

			XmlDocument document = new XmlDocument();
			document.LoadXml(Encoding.UTF8.GetString(reply));
			XmlElement root = document.DocumentElement;
			if (root.Name == "Success")
			{
				return root.InnerText;
			}
			throw new InvalidOperationException("The case was not accepted: " + root.InnerText);
		}
	}
}
