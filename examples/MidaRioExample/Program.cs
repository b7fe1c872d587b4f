// Example of 004_MidaRio: builds a state machine in code, saves and reloads it, opens the
// editor, then shows a StateBar that refuses demotions and checks states with a StatePicker.
// With --auto the windows close themselves and the bar's buttons are clicked in turn.
using System;
using System.IO;
using System.Windows.Forms;
using MidaRio;

static class Program
{
    [STAThread]
    static void Main(string[] args)
    {
        // Passing --auto anywhere among the arguments turns on unattended mode.
        bool auto = Array.IndexOf(args, "--auto") >= 0;
        Application.EnableVisualStyles();

        var service = new StateService();
        StateItem draft = service.AddState("Draft", "Being written");
        StateItem review = service.AddState("Review", "Waiting for a reviewer");
        StateItem done = service.AddState("Done", "Published");
        draft.Transitions.Add("Submit", new StateTransition { Verb = "Submit", To = review });
        // Reject is marked Demote, so the bar's handler below refuses it.
        review.Transitions.Add("Reject", new StateTransition { Verb = "Reject", To = draft, TransitionType = TransitionTypes.Demote });
        review.Transitions.Add("Approve", new StateTransition { Verb = "Approve", To = done });
        service.InitialState = draft;

        string file = Path.Combine(Path.GetTempPath(), "MidaRioExample.xml");
        service.Save(file);
        var loaded = new StateService();
        // The saved XML file is read into a fresh service, so the printed counts show what
        // survived the round trip.
        loaded.Load(file);
        Console.WriteLine("Reloaded {0}: {1} states, initial state {2}", file, loaded.States.Count, loaded.InitialState.Name);

        // The timer is started first because the next call shows the editor; two seconds later it
        // closes whichever form was opened last.
        if (auto)
            CloseLater(() => Application.OpenForms[Application.OpenForms.Count - 1].Close());
        loaded.ShowEditor();
        Console.WriteLine("After the editor: " + loaded.XML);

        var form = new Form { Text = "MidaRio example", Width = 500, Height = 120 };
        var bar = new StateBar { XML = loaded.XML };
        bar.BeforeStateChange += (s, e) =>
        {
            // TransitionType arrives as text, so only the exact string "Demote" cancels a change;
            // Review to Draft by Reject is refused.
            e.Cancel = e.TransitionType == "Demote";
            Console.WriteLine("{0}: {1} -> {2}{3}", e.Verb, e.CurrentState, e.NewState, e.Cancel ? " refused" : "");
        };
        bar.AfterStateChange += (s, e) => Console.WriteLine("Now in " + bar.CurrentState);
        form.Controls.Add(bar);

        var picker = new StatePicker { XML = loaded.XML };
        picker.CurrentState = "Review";
        Console.WriteLine("Picker set to Review: '{0}'", picker.CurrentState);
        // Archived is not one of the three states, and the printed value shows how the picker
        // treats an unknown name.
        picker.CurrentState = "Archived";
        Console.WriteLine("Picker set to Archived: '{0}'", picker.CurrentState);

        if (auto)
        {
            form.Shown += (s, e) =>
            {
                // The verbs are clicked in this order so that the refused Reject comes between
                // Submit and Approve; a verb with no matching item is passed over.
                foreach (string verb in new[] { "Submit", "Reject", "Approve" })
                    foreach (ToolStripItem item in bar.Items)
                        if (item.Text == verb) { item.PerformClick(); break; }
            };
            // Closing the form ends Application.Run, and with it the program.
            CloseLater(form.Close);
        }
        Application.Run(form);
    }

    static void CloseLater(Action close)
    {
        var timer = new Timer { Interval = 2000 };
        // The timer is stopped before close runs, so each CloseLater call acts once; Windows Forms
        // timers tick on the UI thread, where closing a form is allowed.
        timer.Tick += (s, e) => { timer.Stop(); close(); };
        timer.Start();
    }
}
