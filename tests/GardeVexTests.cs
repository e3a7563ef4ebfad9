/*
 * Tests for the GardeVex rights view. The helpers build a rights tree from one Rights class, hand
 * it to Init on either the presentation or the form, and then read the resulting "tvAuthMatrix"
 * TreeView and the labels by control name. The first test opens the modal View. A WinForms timer
 * inspects the open form and clicks Close from inside View's message loop. The other tests build
 * the form directly and dispose it. Between them they cover role texts, service-bureau grouping,
 * the attest line, a repeated Init and the Swedish captions.
 */
using System.Windows.Forms;
using GardeVex;
using PageroBgLinkAPI.UserRights;
using Xunit;

// The WinForms tests share one display, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GardeVexTests
{
    /// <summary>One node of the user rights the host hands over, at any level.</summary>
    class Rights : IUserRights, IRole, IProduct, ICustomer, IBGNumber
    {
        /// <summary>
        /// Rights stands for every level: user, role, product, customer and bankgiro number. Each
        /// factory fills only the properties its level reads. Id (role) and ID (customer, bankgiro)
        /// are separate properties.
        /// </summary>
        public string UserName { get; set; }
        public string CivicNumber { get; set; }
        public IRole[] Roles { get; set; }
        public string Id { get; set; }
        public IProduct[] Products { get; set; }
        public string Name { get; set; }
        public ICustomer[] Customers { get; set; }
        public string ID { get; set; }
        public string Info { get; set; }
        public IBGNumber[] BGNumbers { get; set; }
        public string HCLNR { get; set; }
        public bool IsDefault { get; set; }
        public bool IsServiceBureauAttest { get; set; }
    }

    /// <summary>
    /// Every customer gets one bankgiro number, 555-5552 named Acme. ID and Info are the values the
    /// tests below expect in node texts, for example Customer("A", "2") under "Servicebyrå: A" as
    /// "Kundnummer: 2".
    /// </summary>
    static Rights Customer(string id, string info)
    {
        return new Rights { ID = id, Info = info, BGNumbers = new IBGNumber[] { new Rights { ID = "555-5552", Name = "Acme", HCLNR = "1" } } };
    }

    /// <summary>
    /// The user always has one role holding one product, "AG", with the given customers. The name
    /// and civic number are fixed so the first test can match the labels.
    /// </summary>
    static Rights User(string roleId, params ICustomer[] customers)
    {
        return new Rights { UserName = "Anna", CivicNumber = "6408233234", Roles = new IRole[] {
            new Rights { Id = roleId, Products = new IProduct[] { new Rights { Name = "AG", Customers = customers } } } } };
    }

    static TreeNodeCollection Tree(Form form)
    {
        // Find searches all child controls; indexing [0] throws if no control with that name
        // exists.
        return ((TreeView)form.Controls.Find("tvAuthMatrix", true)[0]).Nodes;
    }

    static string Label(Form form, string name)
    {
        return form.Controls.Find(name, true)[0].Text;
    }

    [Fact]
    public void ViewShowsTheUserAndTheirRightsUntilClosed()
    {
        UserRightsPresentation presentation = new UserRightsPresentation();
        presentation.Init(User("s", Customer("100", "100")));
        string seen = null;
        // This is the System.Windows.Forms timer, so Tick runs on the UI thread while View's modal
        // loop pumps messages.
        Timer timer = new Timer { Interval = 300 };
        timer.Tick += (s, e) =>
        {
            // Stopping first makes the inspection run once, even if the close takes longer than
            // the interval.
            timer.Stop();
            Form form = Application.OpenForms[0];
            // The path goes role, then product, then customer, then that customer's bankgiro node.
            TreeNode bg = Tree(form)[0].Nodes[0].Nodes[0].Nodes[0];
            seen = Label(form, "lblName") + "|" + Label(form, "lblPersNr") + "|" + Tree(form)[0].Text + "|" + bg.Text + "|" + bg.Nodes.Count;
            // BeginInvoke defers the click until the Tick handler has returned, so the form closes
            // from the message loop rather than inside the timer callback.
            form.BeginInvoke(new MethodInvoker(((Button)form.Controls.Find("btnClose", true)[0]).PerformClick));
        };
        timer.Start();
        // The assertion reads seen after this call, so it relies on View returning only once the
        // form is closed.
        presentation.View();
        timer.Dispose();
        // Role id "s" shows as "Superanvändare", and a non-bureau bankgiro node has three child
        // lines.
        Assert.Equal("Anna|6408233234|Roll: Superanvändare|Bankgironummer: 555-5552|3", seen);
    }

    [Fact]
    public void ServiceBureauCustomersGroupOnlyWhileConsecutive()
    {
        using (UserPresentationGUI gui = new UserPresentationGUI())
        {
            // The IDs come as A, A, B, A. Only neighbouring customers with the same ID merge, so
            // the last A starts a third group instead of joining the first.
            gui.Init(User("u", Customer("A", "1"), Customer("A", "2"), Customer("B", "3"), Customer("A", "4")));
            TreeNodeCollection product = Tree(gui)[0].Nodes[0].Nodes;
            Assert.Equal(new[] { "Servicebyrå: A", "Servicebyrå: B", "Servicebyrå: A" },
                new[] { product[0].Text, product[1].Text, product[2].Text });
            Assert.Equal(2, product[0].Nodes.Count);
            Assert.Equal("Kundnummer: 2", product[0].Nodes[1].Text);
        }
    }

    [Fact]
    public void AttestLineOnlyForBureauCustomers()
    {
        using (UserPresentationGUI gui = new UserPresentationGUI())
        {
            // The customers "1" and "3" are expected as plain customers and "A" as a bureau
            // customer. The bureau customer's bankgiro node gets a fourth line, which reads Nej
            // because IsServiceBureauAttest is false.
            gui.Init(User("d", Customer("1", "1"), Customer("A", "2"), Customer("3", "3")));
            TreeNodeCollection product = Tree(gui)[0].Nodes[0].Nodes;
            Assert.Equal(3, product[0].Nodes[0].Nodes.Count);
            Assert.Equal("Servicebyråattest: Nej", product[1].Nodes[0].Nodes[0].Nodes[3].Text);
            Assert.Equal(3, product[2].Nodes[0].Nodes.Count);
            Assert.Equal("Roll: Delegerad användare", Tree(gui)[0].Text);
        }
    }

    [Fact]
    public void UnknownRoleSecondInitAndLocalisedLabels()
    {
        using (UserPresentationGUI gui = new UserPresentationGUI())
        {
            gui.Init(User("x", Customer("1", "1")));
            // The second Init must replace the tree, not append to it, which is why Single is
            // asserted.
            gui.Init(User("x", Customer("1", "1")));
            Assert.Single(Tree(gui));
            // An unknown role id gives an empty name after the "Roll: " prefix.
            Assert.Equal("Roll: ", Tree(gui)[0].Text);
            Assert.Equal(new[] { "Behörigheter", "Namn", "Personnummer", "Personliga uppgifter", "Stäng" },
                new[] { gui.Text, Label(gui, "lblNameDesc"), Label(gui, "lblPersNrDesc"), Label(gui, "gbPersonalInfo"), Label(gui, "btnClose") });
        }
    }
}
