// Stand-in for the handheld's PDF reader, the outside program that shows the user manual
// (FinLavoro.VisualizzaPDF looks for MobilePDFReader.exe in the program folder). It shows no PDF:
// it records the command line it was started with in MobilePDFReader.log beside itself.
using System;
using System.IO;

class Program
{
    static void Main()
    {
        string log = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MobilePDFReader.log");
        File.AppendAllText(log, Environment.CommandLine + Environment.NewLine);
    }
}
