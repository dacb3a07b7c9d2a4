// STAND-IN (see ServerProxy.cs): lets the tests change the stand-in server's data while the
// program runs, as the real server's other clients (terminals, the settings editor) would.
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Dratara.Rcp.Application.Presenters.TreeView.Tests")]
[assembly: InternalsVisibleTo("Dratara.Rcp.Application.Services.Synchronization.Tests")]
