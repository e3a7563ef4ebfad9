// Plays the host program's part: each verb creates one part's classes as the host does
// through COM and prints what comes back.
using System;
using System.IO;
using PageroBgLinkAPI.UserRights;

static class Program
{
    /// <summary>
    /// The first argument picks the verb; no argument or an unknown verb prints the usage and
    /// returns 2.
    /// </summary>
    static int Main(string[] args)
    {
        switch (args.Length > 0 ? args[0] : "")
        {
            case "fenrolio": return Fenrolio(args);
            case "lanrorel": return Lanrorel(args);
            case "pelnebex": return Pelnebex(args);
            case "emma": return Emma(args);
            case "gardevex": return Gardevex();
        }
        Console.Error.WriteLine("usage: Example fenrolio SETTINGS CONTENT PRODUCT [ARG...]\n"
            + "       Example lanrorel FILE\n"
            + "       Example pelnebex COMPANY LICENSE | pelnebex dialog [english]\n"
            + "       Example emma TASK PERCENT [TASK PERCENT...]\n"
            + "       Example gardevex");
        return 2;
    }

    // fenrolio SETTINGS CONTENT PRODUCT [ARG...]: the ARGs fill $arg1... of both posts.
    static int Fenrolio(string[] args)
    {
        FenroLio.FileController controller = new FenroLio.FileController();
        // Initiate loads the settings file and must run before ValidateFileContent and
        // ApplyStartEndPost, which work from those settings.
        controller.Initiate(args[1]);
        // ValidateFileContent takes the product name first and the file's text second, so PRODUCT
        // (args[3]) comes before CONTENT (args[2]).
        string content = controller.ValidateFileContent(args[3], File.ReadAllText(args[2]));
        FenroLio.Arguments arguments = new FenroLio.Arguments();
        for (int i = 4; i < args.Length; i++)
            arguments.Add(args[i]);
        Console.Write(content);
        Console.WriteLine("----");
        // The same Arguments fill both posts. For example, "fenrolio s.xml c.txt BGC one" puts
        // "one" for $arg1 in the start post and in the end post.
        Console.WriteLine(controller.ApplyStartEndPost(content, arguments, arguments));
        return 0;
    }

    // lanrorel FILE: validates a payment file and prints each error and message.
    static int Lanrorel(string[] args)
    {
        LanroRel.FileValidator validator = new LanroRel.FileValidator();
        // With false, errors are collected rather than thrown, so every one of them can be printed
        // below.
        bool valid = validator.ValidateFile(args[1], false);
        LanroRel.ValidationRecordMessageList list = validator.GetMessageList();
        for (int i = 0; i < validator.GetFileTypesCount(); i++)
            Console.Write((i == 0 ? "file types known: " : ", ") + validator.GetFileType(i));
        Console.WriteLine();
        // This count adds the sequence errors to the record and field errors listed next.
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
        // The exit code mirrors ValidateFile: 0 for a valid file, 1 otherwise.
        return valid ? 0 : 1;
    }

    static void Print(string kind, LanroRel.ValidationRecordMessage m)
    {
        Console.WriteLine(kind + ": row " + m.GetRow() + " record " + m.GetValidationType() + " field '"
            + m.GetFieldName() + "' data '" + m.GetFieldData() + "': " + m.GetMessage());
    }

    // pelnebex COMPANY LICENSE: tries the licence and lists every product's validity.
    // pelnebex dialog [english]: shows the licence dialog and prints its result.
    static int Pelnebex(string[] args)
    {
        PelneBex.LicenseTotalClass licenses = new PelneBex.LicenseTotalClass();
        if (args[1] == "dialog")
        {
            // The language has to be set before the dialog is created, since its texts are taken
            // from the owner's Text in its constructor.
            if (args.Length > 2 && args[2] == "english")
                licenses.SetLanguage(PelneBex.LanguageEnum.English);
            Console.WriteLine(licenses.SetNewLicenseDialog("Welcome / Välkommen", "Enter your licence / Ange din licens", true));
            return 0;
        }
        Console.WriteLine("SetNewLicense: " + (licenses.SetNewLicense(args[1], args[2], DateTime.Now) ? "accepted" : "refused"));
        // Saved whether the licence was accepted or refused.
        licenses.SaveLicense();
        PelneBex.ProductList products = licenses.GetProducts(true, true, true, true, false);
        for (int i = 0; i < products.Count; i++)
        {
            PelneBex.ProductEnum p = products.GetProduct(i);
            Console.WriteLine(licenses.GetProductName(p) + ": full " + licenses.IsProductValid(p) + ", demo " + licenses.IsProductValidDemo(p)
                + ", company '" + licenses.GetCompany(p) + "'");
        }
        return 0;
    }

    // emma TASK PERCENT...: EmmaReader's Progress events through the event provider, with the
    // stand-in of the component's event source raising them.
    static int Emma(string[] args)
    {
        EmmaStandIn.EmmaEventSource source = new EmmaStandIn.EmmaEventSource();
        // Finds the provider type through the ComEventInterface attribute and creates it with the
        // event source as its constructor argument.
        System.Runtime.InteropServices.ComEventInterfaceAttribute attribute = (System.Runtime.InteropServices.ComEventInterfaceAttribute)
            typeof(EMMACOMLib._IEmmaReaderEvents_Event).GetCustomAttributes(typeof(System.Runtime.InteropServices.ComEventInterfaceAttribute), false)[0];
        EMMACOMLib._IEmmaReaderEvents_Event reader = (EMMACOMLib._IEmmaReaderEvents_Event)Activator.CreateInstance(attribute.EventProvider, source);
        EMMACOMLib._IEmmaReaderEvents_ProgressEventHandler first = (task, percent) => Console.WriteLine("first: task " + task + ", " + percent + "%");
        EMMACOMLib._IEmmaReaderEvents_ProgressEventHandler second = (task, percent) => Console.WriteLine("second: task " + task + ", " + percent + "%");
        // Each += passes through add_Progress, so the two handlers become two sinks with two
        // cookies on the source.
        reader.Progress += first;
        reader.Progress += second;
        // Pairs are read from args[1] on, and a trailing odd argument is ignored. "emma 1 50 2
        // 100" raises (1, 50) and then (2, 100), each printed by both handlers.
        for (int i = 1; i + 1 < args.Length; i += 2)
            source.RaiseProgress(int.Parse(args[i]), int.Parse(args[i + 1]));
        Console.WriteLine("removing second");
        reader.Progress -= second;
        // Repeats the last pair with only the first handler still advised; this line needs at
        // least one TASK PERCENT pair.
        source.RaiseProgress(int.Parse(args[args.Length - 2]), int.Parse(args[args.Length - 1]));
        ((IDisposable)reader).Dispose();
        // Shows how many cookies the source still holds after Dispose.
        Console.WriteLine("disposed, sinks left: " + source.Cookies.Count);
        return 0;
    }

    // gardevex: shows a user's rights as the host hands them over, until Close is pressed.
    static int Gardevex()
    {
        // The two bankgiro numbers are shared objects: bg1 is the default, bg2 the service bureau
        // attest one.
        BGNumber bg1 = new BGNumber { ID = "5555-5552", Name = "Acme AB", HCLNR = "12345", IsDefault = true };
        BGNumber bg2 = new BGNumber { ID = "991-0008", Name = "Acme Filial AB", HCLNR = "12346", IsServiceBureauAttest = true };
        // The second role's customer lists both numbers, so the same IBGNumber objects appear
        // under more than one role and product.
        UserRights user = new UserRights
        {
            UserName = "Anna Andersson",
            CivicNumber = "19640823-3234",
            Roles = new IRole[]
            {
                new Role { Id = "s", Products = new IProduct[]
                {
                    new Product { Name = "Autogiro", Customers = new ICustomer[]
                    {
                        new Customer { ID = "100200", Info = "100200", BGNumbers = new IBGNumber[] { bg1 } },
                        new Customer { ID = "900900", Info = "100300", BGNumbers = new IBGNumber[] { bg2 } },
                    } },
                } },
                new Role { Id = "u", Products = new IProduct[]
                {
                    new Product { Name = "Löner", Customers = new ICustomer[]
                    {
                        new Customer { ID = "100200", Info = "100200", BGNumbers = new IBGNumber[] { bg1, bg2 } },
                    } },
                } },
            },
        };
        GardeVex.UserRightsPresentation presentation = new GardeVex.UserRightsPresentation();
        // Init must receive the rights before View; per the comment above, View returns only once
        // Close is pressed.
        presentation.Init(user);
        presentation.View();
        Console.WriteLine("closed");
        return 0;
    }

    /// <summary>
    /// Settable classes that implement the read-only interfaces, so that object initializers can
    /// build the rights tree.
    /// </summary>
    class UserRights : IUserRights
    {
        public string UserName { get; set; }
        public string CivicNumber { get; set; }
        public IRole[] Roles { get; set; }
    }

    class Role : IRole
    {
        public string Id { get; set; }
        public IProduct[] Products { get; set; }
    }

    class Product : IProduct
    {
        public string Name { get; set; }
        public ICustomer[] Customers { get; set; }
    }

    class Customer : ICustomer
    {
        public string ID { get; set; }
        public string Info { get; set; }
        public IBGNumber[] BGNumbers { get; set; }
    }

    class BGNumber : IBGNumber
    {
        public string ID { get; set; }
        public string Name { get; set; }
        public string HCLNR { get; set; }
        public bool IsDefault { get; set; }
        public bool IsServiceBureauAttest { get; set; }
    }
}
