// Stand-in for the device's launcher: starts the app's [Application] and main activity on the
// Android host stand-in, prints what appeared, then runs one command a line from standard input until quit or EOF.
using System;
using System.Reflection;
using Android.Runtime;

static class Program
{
    static int Main()
    {
        var app = Assembly.Load("Albelio.Buddy.Droid.Phone");
        Print(Host.Start(app));
        bool echo = Console.IsInputRedirected;
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (echo) Console.WriteLine("> " + line);
            Print(Host.Execute(line));
            if (line.Trim().Equals("quit", StringComparison.OrdinalIgnoreCase)) break;
        }
        Host.Stop();
        return 0;
    }

    static void Print(string output)
    {
        if (!string.IsNullOrEmpty(output)) Console.WriteLine(output);
    }
}
