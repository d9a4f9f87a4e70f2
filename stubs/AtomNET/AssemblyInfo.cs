// The host example reads the document to show its table; the tests read what plug-ins wrote to it.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("AtomHost")]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Tests")]
