using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: AssemblyTitle("Customization Studio")]
[assembly: AssemblyProduct("Customization Studio")]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
[assembly: InternalsVisibleTo("FormDesigner.Tests")]
