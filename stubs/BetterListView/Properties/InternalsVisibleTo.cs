// Part of the stand-in for the outside list-view library, written from how the samples call it.
// The tests reach the hooks that later parts (label editing) call.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("ComponentOwl.Samples.Tests")]
