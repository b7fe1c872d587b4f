/*
 * Edits a state machine held by a StateService: each state is a top-level tree node, and each of
 * its transitions is a child node, with the model object kept in the node's Tag. Selecting a node
 * first writes the text fields back into the previously selected object (UpdateCurrent), then
 * loads the new object into panelState or panelTransition. Most structural changes, such as add,
 * delete and paste, change the service and then rebuild the whole tree with ServiceLoad. After
 * edits, the Preview bar is given the full XML and the name of the current state. States are keyed
 * by name and transitions by verb, so renames must move the dictionary entry.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;


using SYTAREX;

namespace MidaRio
{
    public partial class StateEditor : UserControl
    {
        /// <summary>
        /// Holds the states dictionary keyed by name and produces and accepts the XML; every view
        /// in this control is rebuilt from it.
        /// </summary>
        StateService _srvState = new StateService();
        const int IMGState = 0;
        const int IMGTransition = 1;

        const string TTDemote = "Demote";
        const string TTNeutral = "Neutral";
        const string TTPromote = "Promote";

        /// <summary>
        /// The node whose object the text fields currently show; null means there is nothing to
        /// save on the next selection change.
        /// </summary>
        TreeNode _nodeCurrent = null;

        public StateEditor()
        {
            InitializeComponent();

            // Both panels fill the right pane on top of each other; StateLoad and TransitionLoad
            // choose the visible one with BringToFront.
            panelState.Dock = DockStyle.Fill;
            panelTransition.Dock = DockStyle.Fill;

            Toolbar.Renderer = new Office2007Renderer();
            Header.Renderer = new Office2007Renderer();
            tbNewState.Renderer = new WebRenderer();
        }
        string _strFileName;
        /// <summary>
        /// The file name is kept so the save button can write back to the same file later.
        /// </summary>
        public void Load(string FileName)
        {
            _strFileName = FileName;
            _srvState.Load(FileName);
            ServiceLoad();    
        }
        /// <summary>
        /// Get or set the XML Configuration
        /// </summary>
        public string XML
        {
            // Returns only what has been written into the model objects; text still sitting in the
            // fields is included only after UpdateCurrent runs, as cmdCopyXml_Click does.
            get
            {
                return _srvState.XML;
            }
            set
            {
                // Clearing first leaves _nodeCurrent null, so no selection event raised during the
                // rebuild writes old field text into the new model.
                Clear();
                _srvState.XML = value;
                ServiceLoad();
            }
        }
        public bool ShowSave 
        {
            get
            {
                return cmdSave.Visible;
            }
            set
            {
                cmdSave.Visible = value;
            }
        }
        /// <summary>
        /// Clear all
        /// </summary>
        private void Clear()
        {
            _nodeCurrent = null;
            treeStates.Nodes.Clear();
            // Mono raises AfterSelect while the tree is cleared, which sets _nodeCurrent again.
            _nodeCurrent = null;
            txtIStateName.Text = "";
            txtIStateDescription.Text = "";
            txtTransDescription.Text = "";
            txtTransVerb.Text = "";
        }
        /// <summary>
        /// Load or Reload StateService into items.
        /// </summary>
        private void ServiceLoad()
        {
            // Because Clear nulls _nodeCurrent without saving, any unsaved field text is dropped;
            // callers that need it call UpdateCurrent first.
            Clear();
            TreeNode nodeState;
            foreach (StateItem objState in _srvState.States.Values)
            {
                nodeState = AddStateToTree(objState);

                foreach (StateTransition objTransition in objState.Transitions.Values)
                {
                    AddTransitionToTree(objTransition, nodeState);
                }
                nodeState.Expand();
            }
            if (treeStates.Nodes.Count > 0)
            {
                // Selecting the first node raises AfterSelect, which fills the panel for it.
                treeStates.SelectedNode = treeStates.Nodes[0];
            }
        }
        private TreeNode AddStateToTree(StateItem objState)
        {
            TreeNode nodeState = treeStates.Nodes.Add(objState.Name);
            nodeState.Tag = objState;
            UpdateStateNode(nodeState);
            return nodeState;
        }
        private void UpdateStateNode(TreeNode nodeState)
        {
            StateItem objState = (StateItem)nodeState.Tag;
            nodeState.Text = objState.Name;
            nodeState.ImageIndex = IMGState;
            nodeState.SelectedImageIndex = nodeState.ImageIndex;
        }

        /// <summary>
        /// Matches on node text, which UpdateStateNode sets to the state name; returns null if
        /// nothing matches.
        /// </summary>
        private TreeNode FindState(string StateName)
        {
            foreach (TreeNode nodeState in treeStates.Nodes)
            {
                if (nodeState.Text == StateName)
                {
                    return nodeState;
                }
            }
            return null;
        }

        private TreeNode AddTransitionToTree(StateTransition objTransition, TreeNode nodeState)
        {
            TreeNode nodeTransition = nodeState.Nodes.Add(objTransition.NodeName);
            nodeTransition.Tag = objTransition;
            UpdateTransitionNode(nodeTransition);

            return nodeTransition;
        }
        private void UpdateTransitionNode(TreeNode nodeTransition)
        {
            StateTransition objTransition = (StateTransition)nodeTransition.Tag;
            nodeTransition.Text = objTransition.NodeName;

            // The image list holds the state image at 0 and transition images at 1 to 3, so an
            // enum value of 0 gives index 2; only enum values from -1 to 1 reach a transition
            // image.
            nodeTransition.ImageIndex = (int)objTransition.TransitionType + 2;
            nodeTransition.SelectedImageIndex = nodeTransition.ImageIndex;
        }
        private bool NodeIsState(TreeNode node)
        {
            return node.Tag is StateItem;
        }
        private bool NodeIsTransition(TreeNode node)
        {
            return node.Tag is StateTransition;  
        }

        private void treeStates_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // The previous node's fields are saved before _nodeCurrent moves; if that reports
            // false, the tree is pointed back at the unchanged _nodeCurrent.
            if (UpdateCurrent())
            {
                _nodeCurrent = e.Node;
                if (NodeIsState(_nodeCurrent))
                    StateLoad();

                if (NodeIsTransition(_nodeCurrent))
                    TransitionLoad();

                // Move buttons are only usable when a sibling exists on that side, which the move
                // handlers rely on.
                cmdMoveUp.Enabled = (e.Node.PrevNode != null);
                cmdMoveDown.Enabled = (e.Node.NextNode != null);

                UpdatePreview();
            }
            else
            {
                treeStates.SelectedNode = _nodeCurrent;
            }
        }
        private void UpdatePreview()
        {
            // Errors are swallowed; for example, with no node selected CurrentState fails after
            // Preview.XML has already been set.
            try
            {
                Preview.XML = XML;
                Preview.CurrentState = CurrentState().Name;
            }
            catch
            {
            }
        }
        public bool UpdateCurrent()
        {
            if (_nodeCurrent != null)
            {
                if (NodeIsState(_nodeCurrent))
                    StateSave();

                if (NodeIsTransition(_nodeCurrent))
                    TransitionSave();
            }
            return true;
        }
        private void StateLoad()
        {
            StateItem objState = (StateItem)_nodeCurrent.Tag;
            txtIStateName.Text = objState.Name;
            txtIStateDescription.Text = objState.Description;
            panelState.BringToFront();

            cmdDelete.Text = "Delete selected state";
        }
        /// <summary>
        /// Save current state item
        /// </summary>
        private bool StateSave()
        {
            // The state is removed under its old name first so that keeping the same name does not
            // clash with itself. For example, renaming "Open" to "Closed" while "Closed" exists
            // puts "Open" back and returns false.
            StateItem objState = (StateItem)_nodeCurrent.Tag;
            _srvState.States.Remove(objState.Name);
            if (_srvState.States.ContainsKey(txtIStateName.Text))
            {
                _srvState.States.Add(objState.Name, objState);
                MessageBox.Show("There is already a state called " + txtIStateName.Text);
                return false;
            }
            objState.Name = txtIStateName.Text;
            objState.Description = txtIStateDescription.Text;
            _srvState.States.Add(objState.Name, objState);

            _nodeCurrent.Text = objState.Name;

            return true;

        }

        private void TransitionLoad()
        {
            StateTransition objTrans = (StateTransition)_nodeCurrent.Tag;
            txtTransVerb.Text = objTrans.Verb;
            txtTransDescription.Text = objTrans.Description;
            cboState.Items.Clear();
            StateItem objState = (StateItem)_nodeCurrent.Parent.Tag;
            
            foreach (StateItem objItem in _srvState.States.Values)
            {
                cboState.Items.Add(objItem.Name);
            }
            if (objTrans.To != null)
            {
                cboState.Text = objTrans.To.Name;
            }
            TransitionType = objTrans.TransitionTypeString;
            panelTransition.BringToFront();

            cmdDelete.Text = "Delete selected transition";
        }
        private bool TransitionSave()
        {
            // A clashing verb is reported but the description, type and target are still saved,
            // and the method returns true.
            StateTransition objTrans = (StateTransition)_nodeCurrent.Tag;
            if (!SetVerb(objTrans, txtTransVerb.Text))
                MessageBox.Show("There is already a transition called " + txtTransVerb.Text);
            objTrans.Description = txtTransDescription.Text;

            objTrans.TransitionTypeString = TransitionType;

            // An empty combo box leaves the existing target in place.
            if (cboState.Text.Length > 0)
            {
                objTrans.To = _srvState.States[cboState.Text];
            }

            return true;
        }
        /// <summary>
        /// Transition Type
        /// </summary>
        string TransitionType
        {
            get
            {
                // With no button checked the type reads as Promote.
                if (cmdStateTypeDemote.Checked)
                    return TTDemote;
                if (cmdStateTypeNeutral.Checked)
                    return TTNeutral;
                if (cmdStateTypePromote.Checked)
                    return TTPromote;
                return TTPromote;
            }
            set
            {
                // All three are cleared first, so a value matching none of the constants leaves
                // nothing checked.
                cmdStateTypeDemote.Checked = false;
                cmdStateTypeNeutral.Checked = false;
                cmdStateTypePromote.Checked = false;

                if (value == TTDemote)
                    cmdStateTypeDemote.Checked = true;
                if (value == TTNeutral)
                    cmdStateTypeNeutral.Checked = true;
                if (value == TTPromote)
                    cmdStateTypePromote.Checked = true;

            }
        }


        private void txtIStateName_TextChanged(object sender, EventArgs e)
        {
            if (_nodeCurrent == null) return;
            // Only the node text changes here; the StateItem is renamed and rekeyed when StateSave
            // runs.
            _nodeCurrent.Text = txtIStateName.Text;
            UpdatePreview();
        }

        private void txtTransVerb_TextChanged(object sender, EventArgs e)
        {
            if (_nodeCurrent == null) return;
            StateTransition objTrans = (StateTransition)_nodeCurrent.Tag;
            // Every keystroke rekeys the transition; when the new verb belongs to another
            // transition, the old key and verb stay and nothing is reported.
            SetVerb(objTrans, txtTransVerb.Text);
            _nodeCurrent.Text = objTrans.NodeName;
            UpdatePreview();
        }

        /// <summary>
        /// Transitions are keyed by Verb, so a new verb moves the transition to the new key. A verb
        /// another transition of the state already has is refused and the old verb kept.
        /// </summary>
        private bool SetVerb(StateTransition objTrans, string Verb)
        {
            // Requires _nodeCurrent to be a transition node, since its parent's Tag is taken as
            // the owning state.
            var Transitions = ((StateItem)_nodeCurrent.Parent.Tag).Transitions;
            StateTransition other;
            // Finding the same object under the verb is allowed, so setting an unchanged verb
            // succeeds.
            if (Transitions.TryGetValue(Verb, out other) && other != objTrans)
                return false;
            Transitions.Remove(objTrans.Verb);
            objTrans.Verb = Verb;
            Transitions.Add(Verb, objTrans);
            return true;
        }

        private void cboState_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_nodeCurrent == null) return;

            StateTransition objTrans = (StateTransition)_nodeCurrent.Tag;

            // Looks the target up by the combo text, which TransitionLoad filled with state names.
            objTrans.To = _srvState.States[cboState.Text];
            _nodeCurrent.Text = objTrans.NodeName;
        }

        private void cmdAddState_Click(object sender, EventArgs e)
        {
            // Edits are saved first because ServiceLoad drops the current node and empties the
            // fields without saving them.
            if (UpdateCurrent())
            {
                StateItem st = _srvState.AddState();
                ServiceLoad();
                // The rebuild selected the first state; this moves the selection to the newly
                // added one.
                treeStates.SelectedNode = FindState(st.Name);
            }
        }

        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            if (UpdateCurrent())
            {
                _srvState.Save(_strFileName);
            }
        }

        /// <summary>
        /// Handles an item built by cmdTransitionAdd_DropDownOpening: its Tag is the target state
        /// and its text, "To " plus the name, becomes the verb.
        /// </summary>
        private void cmdAddTransitionMenu_Click(object sender, EventArgs e)
        {
            StateItem currentState = CurrentState();

            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            StateTransition trans = new StateTransition();
            trans.To = (StateItem)item.Tag;
            trans.Verb = item.Text;
            if (currentState == trans.To)
                trans.TransitionType = TransitionTypes.Neutral;

            // Only one transition per target is allowed for each state; a second one is refused
            // before anything is added.
            foreach (StateTransition st in currentState.Transitions.Values)
            {
                if (st.To == trans.To)
                {
                    MessageBox.Show("There is already a transition to " + st.To.Name);
                    return;
                }
            }
            currentState.Transitions.Add(trans.Verb, trans);

            ServiceLoad();
            TreeNode nodeState = FindState(currentState.Name);
            if (nodeState != null)
            {
                // The new transition is found again by its node name, because ServiceLoad replaced
                // every node.
                treeStates.SelectedNode = FindTransition(nodeState, trans.NodeName);
            }
        }
        private TreeNode FindTransition(TreeNode nodeState, string NodeName)
        {
            foreach (TreeNode node in nodeState.Nodes)
            {
                if (node.Text == NodeName)
                {
                    return node;
                }
            }
            return null;
        }

        private void cmdTransitionAdd_DropDownOpening(object sender, EventArgs e)
        {
            StateItem currentState = CurrentState();

            // The menu is rebuilt on each opening so it lists the states that exist at that
            // moment.
            cmdTransitionAdd.DropDown.Items.Clear();
            ToolStripMenuItem item;
            foreach (StateItem to in _srvState.States.Values)
            {
                item = new ToolStripMenuItem("To " + to.Name, Properties.Resources.StateTransition, cmdAddTransitionMenu_Click);
                item.Tag = to;
                cmdTransitionAdd.DropDown.Items.Add(item);
            }
        }
        private StateItem CurrentState()
        {
            TreeNode node = _nodeCurrent;

            // Climbs from a transition node to its parent state node; _nodeCurrent must not be
            // null.
            while (NodeIsState(node) == false)
            {
                node = _nodeCurrent.Parent;
            }
            return (StateItem)node.Tag;
        }

        private void cmdDelete_Click(object sender, EventArgs e)
        {
            StateItem currentState = CurrentState();
            if (NodeIsTransition(_nodeCurrent))
            {
                StateTransition objTrans = (StateTransition)_nodeCurrent.Tag;
                // The transition is removed from its owning state under its current verb key.
                currentState.Transitions.Remove(objTrans.Verb);
                ServiceLoad();
                return;
            }


            if (NodeIsState(_nodeCurrent))
            {
                // Before the state is removed, every transition in any state that leads to it is
                // deleted, including ones in the state itself.
                foreach (StateItem st in _srvState.States.Values)
                {
                    foreach (StateTransition trans in st.GetTransitionsToState(currentState))
                    {
                        st.Transitions.Remove(trans.Verb);
                    }
                }
                _srvState.States.Remove(currentState.Name);
                ServiceLoad();
            }

        }

        private void cmdStateTypeDemote_Click(object sender, EventArgs e)
        {
            TransitionType = TTDemote;
            TransitionTypeChanged();
        }

        private void cmdStateTypeNeutral_Click(object sender, EventArgs e)
        {
            TransitionType = TTNeutral;
            TransitionTypeChanged();
        }

        private void cmdStateTypePromote_Click(object sender, EventArgs e)
        {
            TransitionType = TTPromote;
            TransitionTypeChanged();
        }
        /// <summary>
        /// Writes all transition fields to the object, not just the type, then refreshes the node
        /// icon and the preview.
        /// </summary>
        private void TransitionTypeChanged()
        {
            TransitionSave();
            UpdateTransitionNode(_nodeCurrent);
            UpdatePreview();
        }

        private void cmdCopyXml_Click(object sender, EventArgs e)
        {
            Clipboard.Clear();
            // Pending field edits are saved so the copied XML includes them.
            UpdateCurrent();
            Clipboard.SetText(XML);
        }

        private void cmdXmlPaste_Click(object sender, EventArgs e)
        {
            try
            {
                // The XML setter clears the tree before handing the text to the service, so if the
                // service throws, the editor is already empty when the message is shown.
                XML = Clipboard.GetText();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Only the tree order changes; _srvState is not touched here. For example, with A, B, C
        /// and B selected, the previous node A is at index 0; B is removed and inserted at 0,
        /// giving B, A, C.
        /// </summary>
        private void cmdMoveUp_Click(object sender, EventArgs e)
        {
            TreeNode node = treeStates.SelectedNode;
            TreeNode prev = node.PrevNode;
            TreeNode parent = node.Parent;
            if (parent == null)
            {
                treeStates.Nodes.Remove(node);
                treeStates.Nodes.Insert(prev.Index, node);
            }
            else
            {
                parent.Nodes.Remove(node);
                parent.Nodes.Insert(prev.Index, node);
            }
            // Reselecting raises AfterSelect, which saves the fields and refreshes the move
            // buttons for the new position.
            treeStates.SelectedNode = node;
        }

        private void cmdMoveDown_Click(object sender, EventArgs e)
        {
            TreeNode node = treeStates.SelectedNode;
            TreeNode next = node.NextNode;
            TreeNode parent = node.Parent;
            if (parent == null)
            {
                treeStates.Nodes.Remove(node);
                // After the removal, the next node has shifted down by one, so inserting at its
                // index plus one puts the node after it. For example, with A, B, C and B selected,
                // C moves to index 1 and B goes in at 2, giving A, C, B.
                treeStates.Nodes.Insert(next.Index+1, node);
            }
            else
            {
                parent.Nodes.Remove(node);
                parent.Nodes.Insert(next.Index+1, node);
            }
            treeStates.SelectedNode = node;        
        }

    }
}
