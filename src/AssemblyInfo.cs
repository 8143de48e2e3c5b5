using System;
using System.Reflection;
using System.Runtime.CompilerServices;

//
// General Information about an assembly is controlled through the following 
// set of attributes. Change these attribute values to modify the information
// associated with an assembly.
//

[assembly: CLSCompliant(true)]

#if ASSEMBLY_SIGNING_LIVE
[assembly: AssemblyVersion("3.0.20041.11")]
[assembly: AssemblyInformationalVersion("3.0.20041.11")]
#else
[assembly: AssemblyVersion("3.0.20041.11")]
[assembly: AssemblyInformationalVersion("3.0.20041.11")]
#endif
[assembly: AssemblyFileVersion("3.0.20041.11")]
