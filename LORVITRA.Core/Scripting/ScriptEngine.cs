using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace LORVITRA.Scripting
{
	/// <summary>
	/// Compiles source code at run-time into an application domain of its own and creates objects
	/// from it. Disposing the engine unloads that domain with everything compiled into it.
	/// </summary>
	public sealed class ScriptEngine : IDisposable
	{
		private AppDomain _Domain;
		private IScriptEngineProxy _Proxy;

		public ScriptEngine(string domainName)
		{
			Assembly assembly = typeof(ScriptEngine).Assembly;
			AppDomainSetup setup = new AppDomainSetup();
			setup.ApplicationBase = Path.GetDirectoryName(assembly.Location);
			_Domain = AppDomain.CreateDomain(domainName, null, setup);
			_Proxy = (IScriptEngineProxy)_Domain.CreateInstanceAndUnwrap(assembly.FullName, typeof(ScriptEngineProxy).FullName,
				false, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, null, null, null);
		}

		public void AddReference(string assemblyName)
		{
			_Proxy.AddReference(assemblyName);
		}

		public void AddSourceCodeFromFile(string fileName)
		{
			_Proxy.AddSourceCode(File.ReadAllText(fileName));
		}

		/// <summary>
		/// Throws ScriptEngineCompilerException, with the compiler's errors, when the sources do
		/// not compile.
		/// </summary>
		public void Compile()
		{
			_Proxy.Compile();
		}

		/// <summary>
		/// Creates an object of the compiled class of that name, or else of the one compiled class
		/// derived from the library class of that name.
		/// </summary>
		public IScriptObject CreateObject(string fullClassName)
		{
			return _Proxy.CreateObject(fullClassName, new object[0]);
		}

		public void Dispose()
		{
			if (_Domain != null)
			{
				AppDomain.Unload(_Domain);
				_Domain = null;
				_Proxy = null;
			}
		}
	}

	/// <summary>
	/// The engine's side inside the script domain: compiles there and creates the script objects.
	/// </summary>
	internal class ScriptEngineProxy : MarshalByRefObject, IScriptEngineProxy
	{
		private ScriptEngineLanguage _Language = ScriptEngineLanguage.CSharp;
		private ScriptEngineOptions _Options = ScriptEngineOptions.None;
		private List<string> _Sources = new List<string>();
		private List<string> _References = new List<string>();
		private Assembly _Assembly;

		public override object InitializeLifetimeService()
		{
			return null;
		}

		public void SetLanguage(ScriptEngineLanguage language)
		{
			_Language = language;
		}

		public void SetOptions(ScriptEngineOptions options)
		{
			_Options = options;
		}

		public void AddSourceCode(string code)
		{
			_Sources.Add(code);
		}

		/// <summary>
		/// A file beside the library is referenced by its full path; any other name is left to the
		/// compiler to find.
		/// </summary>
		public void AddReference(string assemblyName)
		{
			string localFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, assemblyName);
			_References.Add(File.Exists(localFile) ? localFile : assemblyName);
		}

		public void Compile()
		{
			CompilerParameters parameters = new CompilerParameters(_References.ToArray());
			parameters.GenerateInMemory = true;
			parameters.IncludeDebugInformation = (_Options & ScriptEngineOptions.DebugInformation) != 0;
			parameters.TreatWarningsAsErrors = (_Options & ScriptEngineOptions.TreatWarningsAsErrors) != 0;

			using (CodeDomProvider provider = CodeDomProvider.CreateProvider(_Language == ScriptEngineLanguage.CSharp ? "CSharp" : "VisualBasic"))
			{
				CompilerResults results = provider.CompileAssemblyFromSource(parameters, _Sources.ToArray());
				if (results.Errors.HasErrors)
				{
					throw new ScriptEngineCompilerException("The script could not be compiled", results.Errors);
				}
				_Assembly = results.CompiledAssembly;
			}
		}

		public IScriptObject CreateObject(string fullClassName, object[] constructorArguments)
		{
			if (!IsCompiled())
			{
				throw new ScriptEngineException("The script has not been compiled");
			}
			Type type = _Assembly.GetType(fullClassName);
			foreach (Type candidate in _Assembly.GetTypes())
			{
				for (Type baseType = candidate.BaseType; type == null && !candidate.IsAbstract && baseType != null; baseType = baseType.BaseType)
				{
					if (baseType.FullName == fullClassName)
					{
						type = candidate;
					}
				}
			}
			if (type == null)
			{
				throw new ScriptEngineException("The script holds no class " + fullClassName);
			}
			return new ScriptObject(Activator.CreateInstance(type, constructorArguments));
		}

		public bool IsCompiled()
		{
			return _Assembly != null;
		}
	}

	/// <summary>
	/// An object created in the script domain, reached by member name.
	/// </summary>
	internal class ScriptObject : MarshalByRefObject, IScriptObject
	{
		private object _Object;

		public ScriptObject(object value)
		{
			_Object = value;
		}

		public override object InitializeLifetimeService()
		{
			return null;
		}

		public object Call(string methodName, params object[] arguments)
		{
			return Invoke(methodName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.InvokeMethod, null, arguments);
		}

		public IEmpty GetInterface()
		{
			return _Object as IEmpty;
		}

		public object Get(string propertyName)
		{
			return Invoke(propertyName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.GetProperty, null, null);
		}

		public void Set(string propertyName, object value)
		{
			Invoke(propertyName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.SetProperty, null, new object[] { value });
		}

		public object GetIndexer(params object[] arguments)
		{
			return Invoke("Item", BindingFlags.Public | BindingFlags.Instance | BindingFlags.GetProperty, null, arguments);
		}

		public void SetIndexer(object value, params object[] arguments)
		{
			object[] values = new object[arguments.Length + 1];
			arguments.CopyTo(values, 0);
			values[arguments.Length] = value;
			Invoke("Item", BindingFlags.Public | BindingFlags.Instance | BindingFlags.SetProperty, null, values);
		}

		public bool IsDisposed()
		{
			return _Object == null;
		}

		public object Invoke(string name, BindingFlags invokeAttr, Binder binder, object[] args)
		{
			return Invoke(name, invokeAttr, binder, args, null, null, null);
		}

		public object Invoke(string name, BindingFlags invokeAttr, Binder binder, object[] args, CultureInfo culture)
		{
			return Invoke(name, invokeAttr, binder, args, null, culture, null);
		}

		public object Invoke(string name, BindingFlags invokeAttr, Binder binder, object[] args, ParameterModifier[] modifiers, CultureInfo culture, string[] namedParameters)
		{
			if (_Object == null)
			{
				throw new ObjectDisposedException("ScriptObject");
			}
			return _Object.GetType().InvokeMember(name, invokeAttr, binder, _Object, args, modifiers, culture, namedParameters);
		}

		public void Dispose()
		{
			IDisposable disposable = _Object as IDisposable;
			if (disposable != null)
			{
				disposable.Dispose();
			}
			_Object = null;
		}
	}

	/// <summary>
	/// The base of the class a script supplies for ScriptRunner: the script derives from it and
	/// overrides Execute, which receives the arguments after the script's file name.
	/// </summary>
	public abstract class ScriptRunnerProxy : IScriptRunnerProxy
	{
		public abstract int Execute(string[] arguments);
	}
}
