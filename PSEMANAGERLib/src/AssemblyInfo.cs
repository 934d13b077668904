using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// General Information about an assembly is controlled through the following 
// set of attributes. Change these attribute values to modify the information
// associated with an assembly.

// Review the values of the assembly attributes
[assembly: AssemblyTitle("PSE_Manager(v1.1)")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("FENVIRIO")]
[assembly: AssemblyProduct("PSE_Manager(v1.1)")]
[assembly: AssemblyCopyright("Copyright ?FENVIRIO 2009")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]		

// This sets the default COM visibility of types in the assembly to invisible.
// If you need to expose a type to COM, use [ComVisible(true)] on that type.
[assembly: ComVisible(false)]

// The assembly version has following format :
//
// Major.Minor.Build.Revision
//
// You can specify all values by your own or you can build default build and revision 
// numbers with '*' as shown below:

[assembly: AssemblyVersion("1.1.0.0")]
