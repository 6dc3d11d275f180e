/*
 * Runs a script file named in the command-line arguments and returns the script's result as an
 * exit code. The first argument that is not a switch names the script; the arguments after it are
 * passed on to the script. The script's "// REFERENCE:" lines add assemblies to a ScriptEngine.
 * The file is then compiled, and Execute is invoked on a ScriptRunnerProxy object created from it.
 */
namespace LORVITRA.Scripting {
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Reflection;
    using LORVITRA.Delegates;

    public class ScriptRunner {
        /// <summary>
        /// Any switch that comes before the script name ends the run with ScriptRunnerException.
        /// </summary>
        private static Procedure<string> Unknown_Switch = delegate(string option) {
            throw new ScriptRunnerException("Unable to process option: " + option);
        };

        public static int Run(string[] arguments) {
            string scriptFilename = string.Empty;

            // process arguments (if any)...
            List<string> arglist = new List<string>();
            // Example: ["-v", "a.cs"] throws on "-v", while ["a.cs", "-v", "x"] names a.cs as the
            // script and hands ["-v", "x"] to it unchanged.
            foreach( string argument in arguments ) {
                if( scriptFilename.Length > 0 ) {
                    arglist.Add(argument);
                    continue;
                }
                else if( (argument.StartsWith("-")) || (argument.StartsWith("/")) ) {
                    Unknown_Switch(argument);
                    continue;
                }

                scriptFilename = argument;
            } // foreach

            if( scriptFilename.Length == 0 ) {
                throw new ScriptRunnerException("No script filename specified");
            }

            // run scripting file...
            using( ScriptEngine engine = new ScriptEngine("LORVITRA.RunScript.Domain") ) {
                engine.AddReference("System.Data.SQLite.dll");
                engine.AddReference("LORVITRA.Core.dll");
                engine.AddReference("LORVITRA.Data.dll");
                engine.AddReference("LORVITRA.Data.SQLiteBased.dll");

                // see what references we have...
                using( StreamReader streamReader = new StreamReader(scriptFilename) ) {
                    string scriptFileLine;

                    // The whole file is scanned first so that every reference is added before
                    // Compile. The prefix test on the upper-cased line makes the marker
                    // case-insensitive.
                    while( null != (scriptFileLine = streamReader.ReadLine()) ) {
                        if( scriptFileLine.ToUpper().StartsWith("// REFERENCE:") ) {
                            // The number 13 is the length of "// REFERENCE:". Example: "//
                            // reference: Foo" yields "Foo", which becomes "Foo.dll".
                            string reference = scriptFileLine.Substring(13).Trim();
                            if( !reference.ToUpper().EndsWith(".DLL") ) {
                                reference += ".dll";
                            }
                            engine.AddReference(reference);
                        } // if
                    } // while
                } // using

                // load and compile the script...
                engine.AddSourceCodeFromFile(scriptFilename);
                // Compiles after all the references above have been added.
                engine.Compile();

                // create the proxy object and run it...
                IScriptObject scriptObject = engine.CreateObject(typeof(ScriptRunnerProxy).FullName);
                // The collected arguments travel as a single string[] argument to Execute.
                object retval = scriptObject.Invoke("Execute", BindingFlags.Public | BindingFlags.Instance | BindingFlags.InvokeMethod, null, new object[] { arglist.ToArray() });
                // A null result becomes exit code 0; any other result is unboxed as an int.
                return (retval != null ? (int)retval : 0);
            } // using
        }

        #region Public Constructors

        public ScriptRunner() {
        }

        #endregion
    }
}
