using System;
using System.Windows.Forms;

namespace MidaRio
{
    /// <summary>
    /// Modal editor of a StateService: hosts a StateEditor filled from the service's XML and
    /// writes the edited XML back when it closes.
    /// </summary>
    public class frmStateMachine : Form
    {
        StateService _srvState;
        StateEditor editor = new StateEditor();

        public frmStateMachine(StateService Service)
        {
            _srvState = Service;
            Text = "State Machine";
            Width = 640;
            Height = 480;
            editor.Dock = DockStyle.Fill;
            editor.ShowSave = false;
            Controls.Add(editor);
            editor.XML = Service.XML;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            editor.UpdateCurrent();
            _srvState.XML = editor.XML;
            base.OnFormClosing(e);
        }
    }
}
