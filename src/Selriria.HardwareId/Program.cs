using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace Selriria.HardwareId;

/// <summary>
/// Diagnose-Dienstprogramm: gibt die Hardware-ID dieser Maschine zusammen mit dem
/// Maschinennamen und dem Betriebssystem auf der Konsole aus. Mit <c>--quiet</c> bzw.
/// <c>-q</c> wird nur die Hardware-ID ausgegeben.
/// </summary>
internal static class Program
{
    private static int Main(string[] args)
    {
        // The flag counts anywhere in the arguments; other arguments are ignored.
        bool quiet = args.Any(a => a == "--quiet" || a == "-q");

        try
        {
            // The ID is computed before anything is written, so a failure never leaves a partial
            // header on standard output.
            string hardwareId = HardwareIdProbe.Compute();

            if (quiet)
            {
                // Only the bare value goes to standard output and the method returns before the
                // Enter prompt, so a script can capture the ID without waiting for input.
                Console.WriteLine(hardwareId);
                return 0;
            }

            Console.WriteLine("Selriria — Hardware ID");
            Console.WriteLine("=======================");
            Console.WriteLine("Maschine:        " + Environment.MachineName);
            Console.WriteLine("Betriebssystem:  " + RuntimeInformation.OSDescription);
            Console.WriteLine();
            Console.WriteLine("Hardware ID:     " + hardwareId);
            Console.WriteLine();
            Console.WriteLine("Diese Hardware ID zum Lizenzieren übermitteln.");

            // Auf Enter warten, sofern die Eingabe nicht umgeleitet ist.
            if (!Console.IsInputRedirected)
            {
                Console.WriteLine();
                Console.Write("Enter zum Schließen…");
                Console.ReadLine();
            }

            return 0;
        }
        catch (Exception ex)
        {
            // Errors go to standard error with exit code 1, keeping standard output empty on
            // failure.
            Console.Error.WriteLine("Fehler: Hardware-ID konnte nicht ermittelt werden: " + ex.Message);
            return 1;
        }
    }
}
