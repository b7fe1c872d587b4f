/*
 * Drives the MidaRio state machine controls as a user would, through their named child controls,
 * against the three-state machine from StateServiceTests.Machine. The tests cover the StateBar's
 * transition buttons and its Before/AfterStateChange events, the StatePicker's handling of names
 * outside the machine, and the editor form and StateEditor writing changes back. Each test builds
 * its own machine, so none depends on another's edits.
 */
using System.Linq;
using System.Windows.Forms;
using MidaRio;
using Xunit;

namespace Tests.MidaRio
{
    // The controls are driven as a user would, through their named child controls.
    [Collection("MidaRio")]
    public class ControlTests
    {
        static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches all descendants and takes the first match; a missing name leaves an empty
            // array, and indexing it throws, which fails the test.
            return (T)parent.Controls.Find(name, true)[0];
        }

        static void Click(ToolStrip strip, string text)
        {
            // Matching on Name as well as Text lets icon-only toolbar buttons be clicked by
            // designer names such as cmdAddState; First throws if nothing matches.
            strip.Items.Cast<ToolStripItem>().First(i => i.Text == text || i.Name == text).PerformClick();
        }

        static string[] Buttons(StateBar bar)
        {
            // Only ToolStripButton items are compared, so any other item on the bar is left out.
            return bar.Items.OfType<ToolStripButton>().Select(b => b.Text).ToArray();
        }

        [Fact]
        public void BarShowsTheCurrentStatesTransitionsAndMovesOnClick()
        {
            var bar = new StateBar();
            bar.CurrentState = "Review"; // before the XML, in the designer's order
            bar.XML = StateServiceTests.Machine().XML;
            // Review's two transitions appear in the order Machine added them, which shows the
            // state set before the XML survived the load.
            Assert.Equal(new[] { "Reject", "Approve" }, Buttons(bar));

            string after = null;
            // "Review>Done" shows that e.CurrentState holds the state being left, while the bar
            // already holds the new state when the event fires.
            bar.AfterStateChange += (s, e) => after = e.CurrentState + ">" + bar.CurrentState;
            Click(bar, "Approve");
            Assert.Equal("Review>Done", after);
            // Done has no outgoing transitions, so the bar is left with no buttons.
            Assert.Empty(Buttons(bar));
        }

        [Fact]
        public void BarWithUnknownStateStartsInInitialState()
        {
            var bar = new StateBar { XML = StateServiceTests.Machine().XML };
            // With no CurrentState given, the bar falls back to the machine's initial state Draft
            // and shows its one transition, Submit.
            Assert.Equal("Draft", bar.CurrentState);
            Assert.Equal(new[] { "Submit" }, Buttons(bar));
        }

        [Fact]
        public void CancelledChangeKeepsTheState()
        {
            var bar = new StateBar { XML = StateServiceTests.Machine().XML, CurrentState = "Review" };
            // Only demotions are cancelled; Reject is Review's Demote transition, so the click
            // leaves the state at Review.
            bar.BeforeStateChange += (s, e) => e.Cancel = e.TransitionType == "Demote";
            Click(bar, "Reject");
            Assert.Equal("Review", bar.CurrentState);
        }

        [Fact]
        public void PickerKeepsOnlyStatesOfTheMachine()
        {
            var picker = new StatePicker { XML = StateServiceTests.Machine().XML };
            picker.CurrentState = "Review";
            Assert.Equal("Review", picker.CurrentState);
            picker.CurrentState = "Archived";
            // Archived is not a state of the machine, so the picker clears to the empty string
            // instead of keeping it.
            Assert.Equal("", picker.CurrentState);
        }

        [Fact]
        public void EditorChangesReachTheService()
        {
            StateService service = StateServiceTests.Machine();
            // ShowEditor blocks in its own modal loop, so the Windows Forms timer ticks inside
            // that loop and does the clicking, typing and closing; it stops first so the work runs
            // once.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                timer.Stop();
                Form form = Application.OpenForms.OfType<frmStateMachine>().Single();
                Click(Find<ToolStrip>(form, "Toolbar"), "cmdAddState");
                Find<TextBox>(form, "txtIStateName").Text = "Archived";
                form.Close();
            };
            timer.Start();
            service.ShowEditor();
            // The added state is renamed Archived and is listed after the three existing states.
            Assert.Equal(new[] { "Draft", "Review", "Done", "Archived" }, service.States.Keys);
        }

        [Fact]
        public void EditorDeletesEditedTransitionsAndStates()
        {
            var editor = new StateEditor { XML = StateServiceTests.Machine().XML };
            var form = new Form();
            form.Controls.Add(editor);
            form.Show();
            TreeView tree = Find<TreeView>(editor, "treeStates");
            ToolStrip toolbar = Find<ToolStrip>(editor, "Toolbar");

            // Tree roots are the states in order and their children are the transitions, so
            // Nodes[1].Nodes[0] is Review's Reject. Its verb is edited and then the transition is
            // deleted.
            tree.SelectedNode = tree.Nodes[1].Nodes[0]; // Review: Reject -> Draft
            Find<TextBox>(editor, "txtTransVerb").Text = "Send back";
            Click(toolbar, "cmdDelete");
            tree.SelectedNode = tree.Nodes[0].Nodes[0]; // Draft: Submit -> Review
            Find<TextBox>(editor, "txtTransVerb").Text = "Send";
            // Selecting Review moves away from the edited Submit transition and becomes the target
            // of the next delete. Deleting Review also drops Submit, which pointed at it, so Draft
            // ends with no transitions.
            tree.SelectedNode = tree.Nodes[1];
            Click(toolbar, "cmdDelete");
            form.Close();

            // Loading editor.XML into a fresh service checks what the editor writes out, not only
            // its tree.
            var reloaded = new StateService { XML = editor.XML };
            Assert.Equal(new[] { "Draft", "Done" }, reloaded.States.Keys);
            Assert.Empty(reloaded.States["Draft"].Transitions);
        }
    }
}
