using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("FormDesigner")]
[assembly: InternalsVisibleTo("FormDesigner.Tests")]
