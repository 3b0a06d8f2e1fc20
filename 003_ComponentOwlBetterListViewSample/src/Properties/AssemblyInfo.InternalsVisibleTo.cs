[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("ComponentOwl.Samples.Tests")]
