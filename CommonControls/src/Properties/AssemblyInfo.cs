using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("ZenroFen.Tests")]
