/*
 * A dialog that waits for the key check in Program.HASPOK to pass. A timer ticking every 5000 ms
 * runs the check and hides the form once it succeeds. The terminate button exits the whole
 * application, and the link opens the driver download page through the shell.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing;
using ICC.Plastic;
using ZennoRia;

namespace ZennoRia.Misc_Forms
{
    public partial class frmHASP : Form
    {
        public frmHASP()
        {
            InitializeComponent();
        }

        private void timerHASPCheck_Tick(object sender, EventArgs e)
        {
            // The form is hidden rather than closed, so the object stays alive and its enabled
            // timer keeps ticking.
            if (Program.HASPOK())
                this.Hide();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        private void linkDownload_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string Url = "http://vendor.example/Software/Download.html";
            Process process = new Process();
            process.StartInfo.FileName = Url;
            // UseShellExecute lets the system open the address with its default handler instead of
            // starting it as a program.
            process.StartInfo.UseShellExecute = true;
            process.StartInfo.RedirectStandardOutput = false;
            process.Start();
        }

        private void frmHASP_Load(object sender, EventArgs e)
        {
        }

        private void PositionForm()
        {
            this.Location = new Point(Owner.Left + Owner.Width / 2 - this.Width / 2, Owner.Top + (Owner.Height - Owner.ClientSize.Height));
        }

        private void frmHASP_Activated(object sender, EventArgs e)
        {
        }

    }
}
