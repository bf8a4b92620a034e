// The tests drive CtgServer (internal) as the window does.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("FrontEnd.Tests")]
