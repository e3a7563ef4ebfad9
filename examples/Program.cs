// Plays the host program's part: each verb creates one part's classes as the host does
// through COM and prints what comes back.
using System;
using System.IO;

static class Program
{
    static int Main(string[] args)
    {
        switch (args.Length > 0 ? args[0] : "")
        {
            case "fenrolio": return FenroLio(args);
        }
        Console.Error.WriteLine("usage: Example fenrolio SETTINGS CONTENT PRODUCT [ARG...]");
        return 2;
    }

    // fenrolio SETTINGS CONTENT PRODUCT [ARG...]: the ARGs fill $arg1... of both posts.
    static int FenroLio(string[] args)
    {
        FenroLio.FileController controller = new FenroLio.FileController();
        controller.Initiate(args[1]);
        string content = controller.ValidateFileContent(args[3], File.ReadAllText(args[2]));
        FenroLio.Arguments arguments = new FenroLio.Arguments();
        for (int i = 4; i < args.Length; i++)
            arguments.Add(args[i]);
        Console.Write(content);
        Console.WriteLine("----");
        Console.WriteLine(controller.ApplyStartEndPost(content, arguments, arguments));
        return 0;
    }
}
