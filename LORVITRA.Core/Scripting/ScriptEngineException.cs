/*
 * Defines the exceptions raised by the scripting engine: a general one and a compiler-specific
 * subtype that carries the compiler's error collection. Both support serialization, and the
 * subtype saves its errors under the key "Errors" so that its protected constructor can read them
 * back when the exception is rebuilt.
 */
using System;

using System.CodeDom;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;

namespace LORVITRA.Scripting
{
    [Serializable()]
    public class ScriptEngineException : ApplicationException, ISerializable
    {
        protected ScriptEngineException(System.Runtime.Serialization.SerializationInfo info,
             System.Runtime.Serialization.StreamingContext context)
            : base(info, context) { }

        public ScriptEngineException(string message, Exception innerException) : base (message, innerException) { }

        public ScriptEngineException(string message)
            : base(message) { }

        public ScriptEngineException()
            : base() { }

    }

    [Serializable()]
    public class ScriptEngineCompilerException : ScriptEngineException, ISerializable
    {
        private CompilerErrorCollection _Errors;

        protected ScriptEngineCompilerException(System.Runtime.Serialization.SerializationInfo info,
             System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            // Reads back the entry that GetObjectData wrote, so the key and type here must match
            // the ones used there.
            _Errors = (CompilerErrorCollection)info.GetValue("Errors",
                typeof(System.CodeDom.Compiler.CompilerErrorCollection));
        }

        public ScriptEngineCompilerException(string message, Exception innerException) : base (message, innerException) { }

        public ScriptEngineCompilerException(string message)
            : base(message) { }


        public ScriptEngineCompilerException(string message, CompilerErrorCollection errors) 
            : this (message)
        {
            // Only this constructor sets the errors, so Errors is null for exceptions built any
            // other way.
            _Errors = errors;
        }

        public ScriptEngineCompilerException()
            : base() { }

        public CompilerErrorCollection Errors
        {
            get
            {
                return _Errors;
            }
        }

        /// <summary>
        /// Because the class lists ISerializable again, the interface calls this hiding method,
        /// which adds the errors after the base fields.
        /// </summary>
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("Errors",
                _Errors,
                typeof(System.CodeDom.Compiler.CompilerErrorCollection));
        }
    }
}
