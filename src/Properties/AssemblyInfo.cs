// Lets the test project (tests/Tests.csproj) reach the program's internal types.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Tests")]
