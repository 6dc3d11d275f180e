using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using LORVITRA.IO.Compression.Zip;
using Xunit;

namespace Tests
{
	public class ZipTests
	{
		private static string Run(string fileName, string arguments, string workingDirectory, string input = "")
		{
			ProcessStartInfo info = new ProcessStartInfo(fileName, arguments) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardInput = true, WorkingDirectory = workingDirectory };
			using (Process process = Process.Start(info))
			{
				// Input is closed so a tool reading standard input, as zip -z does, sees its end.
				process.StandardInput.Write(input);
				process.StandardInput.Close();
				// Reading all output before WaitForExit keeps a full pipe from blocking the child.
				string output = process.StandardOutput.ReadToEnd();
				process.WaitForExit();
				Assert.True(process.ExitCode == 0, fileName + " " + arguments + ": " + output);
				return output;
			}
		}

		private static ZipArchiveEntryTempSource Entry(bool compress, string text)
		{
			ZipArchiveEntryTempSource source = new ZipArchiveEntryTempSource(compress);
			byte[] bytes = Encoding.ASCII.GetBytes(text);
			// Written twice: the second write stream starts the entry anew.
			using (Stream stream = source.GetWriteStream())
			{
				// Twenty zero bytes that must not end up in the entry.
				stream.Write(new byte[20], 0, 20);
			}
			using (Stream stream = source.GetWriteStream())
			{
				// Split across two writes so the entry has to keep both parts.
				stream.Write(bytes, 0, 3);
				stream.Write(bytes, 3, bytes.Length - 3);
			}
			return source;
		}

		private static Dictionary<string, ZipFileFormatDirectoryEntryEventArgs> Decode(string path, out string comment)
		{
			Dictionary<string, ZipFileFormatDirectoryEntryEventArgs> entries = new Dictionary<string, ZipFileFormatDirectoryEntryEventArgs>();
			string archiveComment = null;
			ZipFileFormat format = new ZipFileFormat();
			// Add throws on a repeated name, so duplicate entries fail the test.
			format.DirectoryEntryDecoded += (sender, e) => entries.Add(e.Name, e);
			format.ZipFileCommentDecoded += (sender, e) => archiveComment = e.Comment;
			using (FileStream stream = File.OpenRead(path))
			{
				format.Decode(stream);
			}
			comment = archiveComment;
			return entries;
		}

		[Fact]
		public void EncodedArchiveIsReadByUnzipAndDecodedBack()
		{
			string folder = Path.Combine(Path.GetTempPath(), "ziptest" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			string text = "Stored text, stored as it is.";
			// 5003 bytes of one repeated character deflate to well under 100 bytes, as checked
			// below.
			string longText = new string('x', 5000) + "end";
			ZipArchiveEntryTempSource[] sources = { Entry(false, text), Entry(true, longText) };
			string[] names = { "plain.txt", "packed.txt" };

			ZipFileFormat format = new ZipFileFormat();
			format.GetDirectoryEntry += (sender, e) =>
			{
				// Indexes past the last source are left unset; only two entries are expected.
				if (e.Index >= sources.Length) return;
				ZipArchiveEntryTempSource source = sources[e.Index];
				e.Name = names[e.Index];
				e.CompressedStreamSource = source;
				e.CompressedSize = source.CompressedSize;
				e.UncompressedSize = source.UncompressedSize;
				e.CRC32 = source.CRC32;
				e.CompressionMethod = source.CompressionMethod;
				e.LastModified = source.LastModified;
				e.Comment = "entry " + e.Index;
			};
			format.GetArchiveComment += (sender, e) => e.Comment = "two entries";
			string archive = Path.Combine(folder, "made.zip");
			using (FileStream stream = File.Create(archive))
			{
				format.Encode(stream);
			}

			// unzip -t tests every entry's data against its CRC.
			Assert.Contains("No errors", Run("unzip", "-t made.zip", folder));
			Assert.Equal(text, Run("unzip", "-p made.zip plain.txt", folder));
			Assert.Equal(longText, Run("unzip", "-p made.zip packed.txt", folder));

			string comment;
			Dictionary<string, ZipFileFormatDirectoryEntryEventArgs> entries = Decode(archive, out comment);
			Assert.Equal("two entries", comment);
			Assert.Equal((uint)longText.Length, entries["packed.txt"].Header.UncompressedSize);
			Assert.True(entries["packed.txt"].Header.CompressedSize < 100);
			Assert.Equal((ushort)ZipFileFormatCompressionMethod.Deflate, entries["packed.txt"].Header.CompressionMethod);
			Assert.Equal(sources[0].CRC32, entries["plain.txt"].Header.CRC32);
			Assert.Equal("entry 0", entries["plain.txt"].Comment);
			foreach (ZipArchiveEntryTempSource source in sources)
			{
				source.Dispose();
			}

			File.WriteAllText(Path.Combine(folder, "a.txt"), text);
			// -z takes the archive comment from standard input; -q keeps the output quiet.
			Run("zip", "-q -z other.zip a.txt", folder, "made by zip\n");
			entries = Decode(Path.Combine(folder, "other.zip"), out comment);
			Assert.Equal(new[] { "a.txt" }, entries.Keys);
			Assert.Equal("made by zip", comment);
			// a.txt holds the same text as plain.txt, so the CRC zip wrote must equal the one
			// computed here.
			Assert.Equal(sources[0].CRC32, entries["a.txt"].Header.CRC32);

			File.WriteAllText(Path.Combine(folder, "not.zip"), "This is no archive at all.");
			// Input that is no archive must raise this library's own exception.
			Assert.Throws<ZipFileFormatException>(() => Decode(Path.Combine(folder, "not.zip"), out comment));
			Directory.Delete(folder, true);
		}
	}
}
