using System;
using System.Reflection;

namespace LORVITRA.Scripting
{
	/// <summary>
	/// Specifies the language to be used by the script engine.
	/// </summary>
	public enum ScriptEngineLanguage
	{
		CSharp,
		VisualBasic
	}

	/// <summary>
	/// Controls other options that can be used when configuring the script engine
	/// </summary>
	[Flags]
	public enum ScriptEngineOptions
	{
		None = 0,
		DebugInformation = 1,
		TreatWarningsAsErrors = 2
	}

	/// <summary>
	/// Provides proxy access to the scripting engine so that code may be dynamically compiled
	/// at run-time.
	/// </summary>
	internal interface IScriptEngineProxy
	{
		void SetLanguage(ScriptEngineLanguage language);
		void SetOptions(ScriptEngineOptions options);

		void AddSourceCode(string code);
		void AddReference(string assemblyName);

		/// <summary>
		/// Sources, references, language and options are set before Compile, because CreateObject
		/// works from the compiled result.
		/// </summary>
		void Compile();

		/// <summary>
		/// The class name has to be fully qualified, and the constructor arguments have to match
		/// one of the class's constructors.
		/// </summary>
		IScriptObject CreateObject(string fullClassName, object[] constructorArguments);
		bool IsCompiled();
	}

	/// <summary>
	/// Provides a way to run a Script.
	/// </summary>
	public interface IScriptRunnerProxy
	{
		/// <summary>
		/// Executes the tool with the specified commmand-line arguments.
		/// </summary>
		/// <param name="arguments">The arguments.</param>
		/// <returns></returns>
		int Execute(string[] arguments);
	}

	/// <summary>
	/// Wraps an object created from compiled script code and gives access to it by member name.
	/// Dispose it when done; IsDisposed reports that state.
	/// </summary>
	public interface IScriptObject : IDisposable
	{
		object Call(string methodName, params object[] arguments);
		IEmpty GetInterface();

		/// <summary>
		/// Gets the specified property.
		/// </summary>
		/// <param name="propertyName">Name of the property.</param>
		/// <returns>returns the value of the property</returns>
		object Get(string propertyName);

		/// <summary>
		/// Sets the specified property.
		/// </summary>
		/// <param name="propertyName">Name of the property.</param>
		/// <param name="value">The value to set.</param>
		void Set(string propertyName, object value);

		/// <summary>
		/// The arguments are the index values, and SetIndexer takes the value to assign before
		/// them.
		/// </summary>
		object GetIndexer(params object[] arguments);
		void SetIndexer(object value, params object[] arguments);

		bool IsDisposed();

		/// <summary>
		/// These overloads take the same arguments as Type.InvokeMember, passing the binding flags,
		/// binder, culture and named parameters through to the script object.
		/// </summary>
		object Invoke(string name, BindingFlags invokeAttr, Binder binder, object[] args);
		object Invoke(string name, BindingFlags invokeAttr, Binder binder, object[] args, ParameterModifier[] modifiers, System.Globalization.CultureInfo culture, string[] namedParameters);
		object Invoke(string name, BindingFlags invokeAttr, Binder binder, object[] args, System.Globalization.CultureInfo culture);
	}
}
