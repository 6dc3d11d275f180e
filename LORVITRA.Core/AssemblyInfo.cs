using System;
using System.Reflection;
using System.Runtime.InteropServices;

// Information about this assembly is defined by the following attributes.

[assembly: AssemblyTitle("LORVITRA.Core")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("LORVITRA Software")]
[assembly: AssemblyProduct("LORVITRA")]
[assembly: AssemblyCopyright("Copyright 2006 LORVITRA Software")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]

[assembly: AssemblyVersion("1.0.1.0")]

// Setting ComVisible to false makes the types in this assembly not visible 
// to COM components.  If you need to access a type in this assembly from 
// COM, set the ComVisible attribute to true on that type.
[assembly: ComVisible(false)]

[assembly: CLSCompliant(true)]
