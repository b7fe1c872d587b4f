/*
 * A ToolStrip that displays a state machine read from XML: a bold label with the current state,
 * followed by one button for each Transition element of that state. Load and the XML setter parse
 * the document, and InitXML reads the StateMachine root and its InitialState, then validates the
 * current state and rebuilds the buttons. Clicking a button raises BeforeStateChange, where
 * handlers may cancel. Otherwise it sets CurrentState to the transition's ToState and raises
 * AfterStateChange with the same arguments. nodeRoot and nodeState are shared between these steps,
 * and each validation refreshes nodeState.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.Runtime.CompilerServices;

namespace MidaRio
{
    public class StateBar : ToolStrip 
    {
        // Events
        public delegate void StateChangeEventHandler(object sender, StateChangeEventArgs e);
        /// <summary>
        /// Raised before the state changes; a handler that sets Cancel on the arguments stops the
        /// change.
        /// </summary>
        public event StateChangeEventHandler BeforeStateChange;
        /// <summary>
        /// Raised after CurrentState has taken the new value, with the same arguments object that
        /// BeforeStateChange received.
        /// </summary>
        public event StateChangeEventHandler AfterStateChange;

        private System.ComponentModel.IContainer components = null;

        public StateBar()
        {
            this.InitializeComponent();

            this.Renderer = new SYTAREX.Office2007Renderer();
        }

        private XmlDocument _xmlDoc;
        private XmlElement nodeRoot;
        private XmlElement nodeState;

        private bool _blnShowStateLabel = true;

        /// <summary>
        /// Returns an empty string until a document is loaded; setting it parses the text and
        /// rebuilds the bar.
        /// </summary>
        public string XML {
            get {
                if (_xmlDoc==null)
                    return "";
                return _xmlDoc.OuterXml;
            }
            set {
                _xmlDoc = new XmlDocument();
                _xmlDoc.LoadXml(value);
                this.InitXML();
            }
        }


        /// <summary>
        /// Kept exactly as given until a document is loaded, because ValidateState returns early
        /// while nodeRoot is null.
        /// </summary>
        private string _strCurrentState = "Initiated";
        public string CurrentState {
            get { return _strCurrentState; }
            // A name that is empty or matches no State falls back to the document's InitialState,
            // so setting "Closed" with no such State yields the initial state.
            set {
                _strCurrentState = value;
                this.ValidateState();
                this.BuildToolbar();
            }
        }

        private string _strDefaultState = "";
        /// <summary>
        /// Only BuildToolbar reads this flag, so a change shows on the next rebuild.
        /// </summary>
        public bool ShowStateLabel {
            get { return _blnShowStateLabel; }
            set { _blnShowStateLabel = value; }
        }
        public void Load(string FileName) {
            _xmlDoc = new XmlDocument();
            _xmlDoc.Load(FileName);
            this.InitXML();
        }

        private void InitXML() {
            // The document's root element must be named StateMachine. A missing InitialState
            // attribute yields an empty string.
            nodeRoot = (XmlElement)(_xmlDoc.SelectSingleNode("StateMachine"));
            _strDefaultState = nodeRoot.GetAttribute("InitialState"); 
            this.ValidateState();
            this.BuildToolbar();
        }

        /// <summary>
        /// Returns the first direct State child whose Name attribute equals stateName exactly, or
        /// null if there is none.
        /// </summary>
        private XmlElement FindStateNode(string stateName)
        {
            foreach (XmlNode node in nodeRoot.SelectNodes("State"))
            {
                XmlElement element = node as XmlElement;
                if (element != null && element.HasAttribute("Name") && element.GetAttribute("Name") == stateName)
                    return element;
            }
            return null;
        }

        private void ValidateState()
        {
            bool blnValid = true;

            if (_strCurrentState.Length==0)
                blnValid = false;

            // Before any document is loaded there is nothing to check against, so the name stays
            // as set and nodeState stays unchanged.
            if ( this.nodeRoot == null )
                return;

            if (FindStateNode(_strCurrentState) == null)
                blnValid = false;

            if (!blnValid)
                _strCurrentState = _strDefaultState;

            // The default is not itself checked; if it names no State, nodeState becomes null and
            // the bar shows only the label.
            this.nodeState = FindStateNode(_strCurrentState);
           
        }

        private void BuildToolbar() {

            // Clearing first makes each rebuild replace the previous label and buttons rather than
            // append to them.
            Items.Clear();

            if (_blnShowStateLabel)
            {
                ToolStripLabel lbl = new ToolStripLabel(_strCurrentState);
                lbl.ForeColor = Color.DarkBlue;
                    lbl.Font = new Font(this.Font.FontFamily, this.Font.Size, FontStyle.Bold);
                    this.Items.Add(lbl);
                    this.Items.Add(new ToolStripSeparator());
            }

            // Buttons are added grouped by Type in the order -1, 0, then 1.
            AddTransactionsToStateBar("-1");
            AddTransactionsToStateBar("0");
            AddTransactionsToStateBar("1");

        }

        private void AddTransactionsToStateBar(string TransitionType)
        {
            
            if (nodeState == null)
                return;

            foreach (XmlElement nodeT in nodeState.SelectNodes("Transition[@Type='" + TransitionType + "']"))
            {
                // Every button starts with the neutral image; types -1 and 1 replace it with the
                // demote and promote images.
                ToolStripButton btnTran = new ToolStripButton(nodeT.GetAttribute("Verb"), MidaRio.Properties.Resources.TransNeutral, new EventHandler(Transition_Click));
                if (TransitionType == "-1")
                    btnTran.Image = MidaRio.Properties.Resources.TransDemote;
                else if (TransitionType == "1")
                    btnTran.Image = MidaRio.Properties.Resources.TransPromote;
                btnTran.Font = new Font(this.Font.FontFamily, this.Font.Size, FontStyle.Regular);
                btnTran.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                // Transition_Click reads the transition element back from Tag.
                btnTran.Tag = nodeT;
                btnTran.Overflow = ToolStripItemOverflow.AsNeeded;
                this.Items.Add(btnTran);
            }
        }

        private void Transition_Click(object sender, EventArgs e)
        {
            ToolStripButton btnT = (ToolStripButton)sender;
            XmlElement tran = (XmlElement)(btnT.Tag);
            string newState = tran.GetAttribute("ToState");

            StateChangeEventArgs ev = new StateChangeEventArgs();
            ev.CurrentState = CurrentState;
            ev.NewState = newState;
            ev.Verb = tran.GetAttribute("Verb");
            // Type is parsed as an integer and cast to TransitionTypes, and handlers receive the
            // name of that value.
            ev.TransitionType = ((TransitionTypes)int.Parse(tran.GetAttribute("Type"))).ToString();

            if (BeforeStateChange !=null)
                BeforeStateChange(this, ev);

            if (ev.Cancel)
                return;

            // Goes through the setter, so a ToState that names no State lands on the initial
            // state, while ev.NewState still holds ToState.
            CurrentState = newState;

            if (AfterStateChange != null)
                AfterStateChange(this, ev);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }


        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // StateBar
            // 
            this.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.ResumeLayout(false);

        }
        #endregion

    }
}
