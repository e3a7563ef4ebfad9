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
            case "lanrorel": return LanroRel(args);
        }
        Console.Error.WriteLine("usage: Example fenrolio SETTINGS CONTENT PRODUCT [ARG...]\n"
            + "       Example lanrorel FILE");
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

    // lanrorel FILE: validates a payment file and prints each error and message.
    static int LanroRel(string[] args)
    {
        LanroRel.FileValidator validator = new LanroRel.FileValidator();
        bool valid = validator.ValidateFile(args[1], false);
        LanroRel.ValidationRecordMessageList list = validator.GetMessageList();
        for (int i = 0; i < validator.GetFileTypesCount(); i++)
            Console.Write((i == 0 ? "file types known: " : ", ") + validator.GetFileType(i));
        Console.WriteLine();
        Console.WriteLine((valid ? "valid" : "invalid") + ", " + validator.GetErrorCount() + " error(s)");
        for (int i = 0; i < list.GetErrorCount(); i++)
            Print("error", list.GetErrorAt(i));
        for (int i = 0; i < list.GetSequenceErrorCount(); i++)
        {
            LanroRel.ValidationSequenceError e = list.GetSequenceErrorAt(i);
            Console.WriteLine("sequence error: row " + e.GetLinenr() + " record " + e.GetValidationType() + ": " + e.GetMessage());
        }
        for (int i = 0; i < list.GetMessageCount(); i++)
            Print("message", list.GetMessageAt(i));
        return valid ? 0 : 1;
    }

    static void Print(string kind, LanroRel.ValidationRecordMessage m)
    {
        Console.WriteLine(kind + ": row " + m.GetRow() + " record " + m.GetValidationType() + " field '"
            + m.GetFieldName() + "' data '" + m.GetFieldData() + "': " + m.GetMessage());
    }
}
