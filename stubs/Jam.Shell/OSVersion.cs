// Stand-in for the shell-components library (Jam.Shell): only the type whose assembly version the About dialog shows.
using System.Reflection;

[assembly: AssemblyVersion("1.0.0.0")]

namespace Jam.Shell
{
    public class OSVersion
    {
    }
}
