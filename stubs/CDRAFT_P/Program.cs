// Stand-in for the drawing program that FcxProductTreeCtrl.ExportXmlDataToCxp starts: it says which
// file it was asked to open and whether that file exists.
using System;
using System.IO;

class Program
{
    static int Main(string[] args)
    {
        string fileName = args.Length > 0 ? args[0] : "";
        Console.WriteLine("open " + fileName + (File.Exists(fileName) ? " (exists)" : " (missing)"));
        return File.Exists(fileName) ? 0 : 1;
    }
}
