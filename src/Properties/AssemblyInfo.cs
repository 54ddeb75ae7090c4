// Lets the test project (tests/Tests.csproj) reach the program's internal types.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Tests")]
// The About box reads the copyright line from this attribute; its text is not known, so it is empty.
[assembly: System.Reflection.AssemblyCopyright("")]
