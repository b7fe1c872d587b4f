using System.Collections.Generic;
using System.Windows.Forms;

namespace Tests.ixreLor
{
    /// <summary>
    /// Answers modal forms the way a user would: clicks the given buttons (by name or caption) on
    /// the form in front, one per tick. A form left waiting too long is closed, so no test hangs.
    /// </summary>
    static class Clicker
    {
        public static Timer Answer(params string[] buttons)
        {
            var queue = new Queue<string>(buttons);
            var timer = new Timer { Interval = 300 };
            int idle = 0;
            timer.Tick += (s, e) =>
            {
                if (Application.OpenForms.Count == 0) return;
                Form top = Application.OpenForms[Application.OpenForms.Count - 1];
                foreach (Control c in top.Controls)
                    if (queue.Count > 0 && c is Button b && b.Visible && b.Enabled && (b.Name == queue.Peek() || b.Text == queue.Peek()))
                    {
                        queue.Dequeue();
                        idle = 0;
                        top.BeginInvoke((MethodInvoker)b.PerformClick);
                        return;
                    }
                if (++idle > 30) top.Close();
            };
            timer.Start();
            return timer;
        }
    }
}
