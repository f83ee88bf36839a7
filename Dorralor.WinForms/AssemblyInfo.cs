using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Dorralor.WinForms.Tests")]
