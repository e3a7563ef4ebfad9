/*
 * Tests the licence classes. Each test that writes the registry runs inside WithRegistry, which
 * deletes the licence key under HKCU and HKLM afterwards if that key did not exist before. The
 * tests check that no product or licence type is accepted and that refused licences save nothing.
 * The licence dialog is driven by a timer that clicks its buttons and closes any other form. They
 * also cover GetProducts counts and licence details read back from per-product or total entries.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using CaldalixLicens;
using Microsoft.Win32;
using PelneBex;
using Xunit;

public class PelneBexTests
{
    const string Key = @"Software\Caldalix";

    /// <summary>Runs the body, then removes the licence keys if they weren't there before.</summary>
    static void WithRegistry(Action body)
    {
        // The check runs before the body, so keys already on the machine are never deleted.
        bool user = Registry.CurrentUser.OpenSubKey(Key) != null;
        bool machine = Registry.LocalMachine.OpenSubKey(Key) != null;
        try
        {
            body();
        }
        finally
        {
            if (!user)
                Registry.CurrentUser.DeleteSubKeyTree(Key, false);
            if (!machine)
                Registry.LocalMachine.DeleteSubKeyTree(Key, false);
        }
    }

    [Fact]
    public void NoProductIsValidFullOrDemo()
    {
        WithRegistry(() =>
        {
            // Even with a Total entry written, no product other than Unknown validates, full or
            // demo.
            new RegEntry("Acme", "123-456", DateTime.Today).SetData(LicenseTypeEnum.Total);
            LicenseTotalClass licenses = new LicenseTotalClass();
            foreach (ProductEnum p in Enum.GetValues(typeof(ProductEnum)))
            {
                if (p == ProductEnum.Unknown)
                    continue;
                Assert.False(licenses.IsProductValid(p));
                Assert.False(licenses.IsProductValidDemo(p));
            }
        });
    }

    [Fact]
    public void NewLicenseIsRefusedAndNothingIsSaved()
    {
        WithRegistry(() =>
        {
            LicenseTotalClass licenses = new LicenseTotalClass();
            Assert.False(licenses.SetNewLicense("Acme", "123-456", DateTime.Today));
            Assert.False(licenses.SetNewLicense("", "123-456", DateTime.Today));
            // After the refusals, saving must not create the HKCU key.
            licenses.SaveLicense();
            Assert.Null(Registry.CurrentUser.OpenSubKey(Key));
            Assert.False(licenses.IsProductValid(ProductEnum.BgLink));
        });
    }

    [Fact]
    public void EveryLicenceTypeIsRefused()
    {
        Product product = new Product(ProductEnum.Presentation, "Presentation", "k", 0, 1, 2, 3, 0, false);
        foreach (LicenseTypeEnum type in Enum.GetValues(typeof(LicenseTypeEnum)))
        {
            // Both values of the last flag are tried for every licence type.
            Assert.False(product.IsProductValid(new LicensClass(), "Acme", "123", type, false));
            Assert.False(product.IsProductValid(new LicensClass(), "Acme", "123", type, true));
        }
    }

    /// <summary>Clicks the buttons in turn and closes each message box, counted in messages.</summary>
    static LicenseDlgResultEnum ShowDialogAndClick(LicenseTotalClass licenses, out int messages, params string[] buttons)
    {
        int next = 0, closed = 0;
        // The WinForms timer ticks while the dialog's modal loop runs, one action per tick.
        System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 300 };
        timer.Tick += (s, e) =>
        {
            // The last opened form is inspected. Any form not named LicenseDialog is closed and
            // counted.
            Form form = Application.OpenForms[Application.OpenForms.Count - 1];
            if (form.Name != "LicenseDialog")
            {
                closed++;
                form.Close();
            }
            else if (next < buttons.Length)
                form.BeginInvoke(new Action(((Button)form.Controls[buttons[next++]]).PerformClick));
        };
        timer.Start();
        try
        {
            return licenses.SetNewLicenseDialog("Välkommen", "Ange licens", true);
        }
        finally
        {
            timer.Dispose();
            // messages is assigned in finally, so the count is set even if the dialog throws.
            messages = closed;
        }
    }

    [Fact]
    public void DialogReturnsDemoOrCancelAndStaysOpenWhenOkIsRefused()
    {
        LicenseTotalClass licenses = new LicenseTotalClass();
        int messages;
        Assert.Equal(LicenseDlgResultEnum.Demo, ShowDialogAndClick(licenses, out messages, "btnDemo"));
        licenses.SetLanguage(LanguageEnum.English);
        // OK is refused, so one other form appears and is closed while the dialog stays open, and
        // Cancel then ends it.
        Assert.Equal(LicenseDlgResultEnum.Cancel, ShowDialogAndClick(licenses, out messages, "btnOk", "btnCancel"));
        Assert.Equal(1, messages);
    }

    [Fact]
    public void GetProductsFiltersByValidityAndInternet()
    {
        LicenseTotalClass licenses = new LicenseTotalClass();
        // The counts depend on which flags are set: 13 with the third or fourth flag alone, none
        // with only the first two, and two with all five.
        Assert.Equal(13, licenses.GetProducts(false, false, true, false, false).Count);
        Assert.Equal(13, licenses.GetProducts(false, false, false, true, false).Count);
        Assert.Equal(0, licenses.GetProducts(true, true, false, false, false).Count);
        ProductList internet = licenses.GetProducts(true, true, true, true, true);
        Assert.Equal(2, internet.Count);
        Assert.Equal(ProductEnum.BgLink, internet.GetProduct(0));
    }

    [Fact]
    public void LicenseDetailsComeFromTheStoreThatHoldsTheProduct()
    {
        WithRegistry(() =>
        {
            DateTime date = new DateTime(2026, 12, 1, 10, 30, 0);
            new RegEntry("Total AB", "T-1", date).SetData(LicenseTypeEnum.Total);
            new RegEntry("Pres AB", "P-2", date).SetData(ProductEnum.Presentation);
            new RegEntry("Krypt AB", "K-3", date).SetData(ProductEnum.Kryptering);
            new RegEntry("Ark AB", "A-4", date).SetData(ProductEnum.Arkivering);
            LicenseTotalClass licenses = new LicenseTotalClass();
            // SEB and AG_Mikro have no entry of their own, so they read the Total entry.
            Assert.Equal("Total AB", licenses.GetCompany(ProductEnum.SEB));
            Assert.Equal("T-1", licenses.GetLicense(ProductEnum.AG_Mikro));
            Assert.Equal("Ark AB", licenses.GetCompany(ProductEnum.Arkivering));
            // The stored date keeps its time of day.
            Assert.Equal(date, licenses.GetLicenseDate(ProductEnum.SEB));
            Assert.Equal("Pres AB", licenses.GetCompany(ProductEnum.Presentation));
            Assert.Equal("P-2", licenses.GetLicense(ProductEnum.Presentation));
            // Kryptering_Server reads the entry written for Kryptering.
            Assert.Equal("K-3", licenses.GetLicense(ProductEnum.Kryptering_Server));
            Assert.Equal("Danske_Bank", licenses.GetProductName(ProductEnum.Danske_Bank));
            Assert.Equal(0, licenses.GetUserCount(ProductEnum.Presentation));
            Assert.False(licenses.GetNetworkEnabled(ProductEnum.Presentation));
            licenses.SetLanguage(LanguageEnum.English);
            // In English the details use "Company:" and "Licence:" lines ending in "\n".
            Assert.Contains("Company: Krypt AB\nLicence: K-3\n", licenses.LicenseInfo(ProductEnum.Kryptering));
        });
    }
}
