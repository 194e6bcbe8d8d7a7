using System;
using System.Reflection;
using System.Windows.Forms;
using BravaRio.PrairieDogBash;
using Microsoft.Win32;
using NUnit.Framework;

[TestFixture]
public class LicenseTests
{
    // product of the tests, its registry key cleared before each
    private const Product product = Product.SpacedOut;

    [SetUp]
    public void ClearRegistry()
    {
        Registry.CurrentUser.DeleteSubKeyTree(@"Software\" + product, false);
    }

    [Test]
    public void CloseButtonClosesWithCancel()
    {
        // the dialog loads its icon when it is made
        Assert.AreEqual(DialogResult.Cancel, Show(f => Press(f, "buttonCancel")));
    }

    [Test]
    public void KeyBoxIsTrimmedOnLeaving()
    {
        string text = null;
        Show(f =>
        {
            f.Controls["textBoxLicense"].Focus();
            f.Controls["textBoxLicense"].Text = "  AB CD  ";
            f.Controls["buttonOk"].Focus();
            text = f.Controls["textBoxLicense"].Text;
        });
        Assert.AreEqual("AB CD", text);
    }

    [Test]
    public void OkAsksForKeyWhenOnlySpaces()
    {
        Assert.AreEqual("Please input your key", Ok("   "));
    }

    [Test]
    public void OkAsksToRegisterWithoutTempKey()
    {
        Assert.AreEqual("Please register to get the key.", Ok("0123456789ABCDEF"));
    }

    [Test]
    public void OkRejectsWrongKeyAndStaysOpen()
    {
        new ClassLicense(product).SaveTempKey("ABCDEFGH1234");
        string message = null;
        bool open = false;
        Show(f => Press(f, "buttonOk", "0123456789ABCDEF"), f => message = Message(), f => open = f.Visible);
        StringAssert.StartsWith("Please input correct key.", message);
        Assert.IsTrue(open);
        Assert.IsNull(Registry.CurrentUser.OpenSubKey(@"Software\" + product).GetValue("Key"));
    }

    [Test]
    public void RegisterNowSavesAndShowsRegistrationNumber()
    {
        string number = Register();
        StringAssert.IsMatch("^[A-Z0-9]{8}$", number);
        StringAssert.IsMatch("^" + number + "[A-Z0-9]{4}$", new ClassLicense(product).LoadTempKey());
        Assert.AreEqual(number, Register());
    }

    // press Register Now on the License dialog, read the registration number and close its window
    private static string Register()
    {
        string number = null;
        Assert.AreEqual(DialogResult.Cancel, Show(f => Press(f, "buttonRegister"), f =>
        {
            Form register = Application.OpenForms["FormRegister"];
            number = register.Controls["textBoxNumber"].Text;
            register.Close();
        }));
        return number;
    }

    // enter the key, press OK and return what the message box says
    private static string Ok(string key)
    {
        string message = null;
        Show(f => Press(f, "buttonOk", key), f => message = Message());
        return message;
    }

    // type the text into the key box and click the button
    private static void Press(Form form, string button, string text = "")
    {
        form.Controls["textBoxLicense"].Text = text;
        ((Button)form.Controls[button]).PerformClick();
    }

    // read and close the message box on top
    private static string Message()
    {
        Form box = Application.OpenForms[Application.OpenForms.Count - 1];
        box.Close();
        return (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
    }

    // show the License dialog and run the steps on timer ticks; the dialog result
    private static DialogResult Show(params Action<Form>[] steps)
    {
        using (FormAddKey form = new FormAddKey(product))
        {
            Step(form, steps, 0);
            return form.ShowDialog();
        }
    }

    // on a tick, start the next step's timer, then run this step, or past the last close the form on top
    private static void Step(Form form, Action<Form>[] steps, int i)
    {
        Timer timer = new Timer();
        timer.Tick += delegate
        {
            timer.Dispose();
            if (form.Visible)
            {
                Step(form, steps, i + 1);
                if (i < steps.Length)
                {
                    steps[i](form);
                }
                else
                {
                    Application.OpenForms[Application.OpenForms.Count - 1].Close();
                }
            }
        };
        timer.Start();
    }
}
