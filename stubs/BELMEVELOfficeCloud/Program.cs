// Stand-in for BELMEVELOfficeCloud.exe, the companion program that AlriNo's BELMEVELIntegration runs
// (another program, not in this repository). It checks the two arguments that the library passes:
// not exactly two writes the reason to the error log and exits with 10, a first argument that is
// not an existing file exits with 404, and otherwise the operation and the file are recorded in a
// journal file beside this program and it exits with 0.
using System;
using System.IO;

namespace BELMEVELOfficeCloud
{
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                File.WriteAllText(Path.GetTempPath() + "BELMEVEL_Integration_ErrorLog.txt",
                    "Expected a file and an operation name, got " + args.Length + " argument(s): " + string.Join(" | ", args));
                return 10;
            }
            if (!File.Exists(args[0]))
                return 404;
            // The library starts this program by a Windows path, which Mono keeps as it is.
            string folder = Path.GetDirectoryName(typeof(Program).Assembly.Location.Replace('\\', '/'));
            File.AppendAllText(Path.Combine(folder, "BELMEVELOfficeCloud.journal.txt"),
                args[1] + " " + Path.GetFullPath(args[0]) + Environment.NewLine);
            return 0;
        }
    }
}
