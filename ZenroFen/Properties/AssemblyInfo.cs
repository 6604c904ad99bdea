using System.Reflection;
using System.Runtime.InteropServices;

[assembly: AssemblyTitle("Branolor Power Analyzer")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyCompany("Branolor")]
[assembly: AssemblyProduct("Branolor Power Analyzer")]
[assembly: AssemblyCopyright("Copyright © Branolor")]
[assembly: ComVisible(false)]

// Application.ProductVersion reads the file version; it must parse as System.Version.
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
