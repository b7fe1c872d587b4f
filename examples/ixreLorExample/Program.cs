// Runs the licence library's jobs against the licence-server stand-in, which always refuses.
// Usage: mono ixreLorExample.exe [--auto] [serial]
// --auto answers each form after a moment by clicking its buttons, the way a user would.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ixreLor;

static class Program
{
    static bool auto;
    static readonly Queue<string> clicks = new Queue<string>();
    static readonly Timer timer = new Timer { Interval = 700 };

    [STAThread]
    static void Main(string[] args)
    {
        auto = Array.IndexOf(args, "--auto") >= 0;
        string serial = "00000-00000-00000-00000";              // shown and sent, not valid
        foreach (string a in args)
            if (a != "--auto") serial = a;
        timer.Tick += ClickNext;

        // The product key 001 uses
        SoftLicense license = new SoftLicense("ixreLorExample", "LICENSE-ID-PLACEHOLDER");
        license.AllowTrial = true;
        license.SupportPhoneNumber = "+00 000 000 000";
        license.SupportEMail = "support@localhost";
        Console.WriteLine("SerialNumber: " + license.SerialNumber);
        Console.WriteLine("MachineUID: " + license.MachineUID);

        Answer("retryButton");                                  // Run as Trial
        SoftLicense.ActivationLevels level = license.Active();
        Console.WriteLine("Active(): " + level);
        if (level == SoftLicense.ActivationLevels.Trial)
        {
            DateTime expiry;
            int days;
            Answer("OK");                                       // the server's message
            bool full = license.FullTrialPeriodActive(out expiry, out days);
            Console.WriteLine("FullTrialPeriodActive: {0}, expiry {1:yyyy-MM-dd}, {2} days", full, expiry, days);
        }

        Answer("button_Activate", "OK", "button_Ok");           // Register Online, refused, OK
        Console.WriteLine("Register(" + serial + "): " + license.Register(serial));

        Answer("btnOK", "OK", "btnCancel");                     // Deactivate, refused, Cancel
        Console.WriteLine("DeActivate(): " + license.DeActivate());
    }

    static void Answer(params string[] buttons)
    {
        if (!auto) return;
        foreach (string b in buttons) clicks.Enqueue(b);
        timer.Start();
    }

    // Clicks the next button (by name or caption) on the form in front
    static void ClickNext(object sender, EventArgs e)
    {
        if (clicks.Count == 0 || Application.OpenForms.Count == 0) return;
        Form top = Application.OpenForms[Application.OpenForms.Count - 1];
        foreach (Control c in top.Controls)
        {
            if (c is Button && c.Visible && c.Enabled && (c.Name == clicks.Peek() || c.Text == clicks.Peek()))
            {
                Console.WriteLine("  [" + top.Text + "] click " + clicks.Dequeue());
                if (clicks.Count == 0) timer.Stop();
                // Posted, so a dialog the click opens doesn't run inside this tick
                top.BeginInvoke((MethodInvoker)((Button)c).PerformClick);
                return;
            }
        }
    }
}
