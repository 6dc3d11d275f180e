using System;
using System.IO;
using LORVITRA.Scripting;
using Xunit;

namespace Tests
{
	public class ScriptRunnerTests
	{
		private static string WriteScript(string source)
		{
			// A relative name: ScriptRunner reads a leading '/' as a switch.
			string fileName = "script" + Guid.NewGuid().ToString("N") + ".cs";
			File.WriteAllText(fileName, source);
			return fileName;
		}

		[Fact]
		public void RunsTheScriptsExecuteWithTheArgumentsAfterItsName()
		{
			// Three arguments follow the name, so the script returns 3*10 plus the length of
			// "bbb", which is 33. The "-c" after the name is passed on and is not read as a
			// switch. The REFERENCE line is what lets the System.Xml use compile.
			string script = WriteScript(
				"// REFERENCE: System.Xml\n" +
				"public class CountArguments : LORVITRA.Scripting.ScriptRunnerProxy {\n" +
				"  public override int Execute(string[] arguments) {\n" +
				"    System.Xml.XmlDocument document = new System.Xml.XmlDocument();\n" +
				"    document.LoadXml(\"<n>\" + arguments.Length + \"</n>\");\n" +
				"    return int.Parse(document.DocumentElement.InnerText) * 10 + arguments[1].Length;\n" +
				"  }\n" +
				"}\n");
			Assert.Equal(33, ScriptRunner.Run(new[] { script, "a", "bbb", "-c" }));
		}

		[Fact]
		public void RefusesBadScriptsAndArguments()
		{
			string script = WriteScript("public class Broken : LORVITRA.Scripting.ScriptRunnerProxy { public override int Execute(string[] a) { return missing; } }");
			ScriptEngineCompilerException error = Assert.Throws<ScriptEngineCompilerException>(() => ScriptRunner.Run(new[] { script }));
			Assert.Contains("missing", error.Errors[0].ErrorText);
			// "-x" before the script name is taken as a switch and refused.
			Assert.Throws<ScriptRunnerException>(() => ScriptRunner.Run(new[] { "-x", script }));
			Assert.Throws<ScriptRunnerException>(() => ScriptRunner.Run(new string[0]));
		}
	}
}
