/*
 * Models a state machine whose states hold outgoing transitions keyed by verb, and round-trips it
 * through XML. StateService keeps the states in a dictionary keyed by name. Its private Doc
 * property builds a StateMachine document from them and, when set, rebuilds them in two passes: it
 * creates every state first, then resolves each transition's ToState name to a loaded state. Load,
 * Save and the XML property all go through Doc. Transitions refer to their target StateItem
 * directly, so saving needs every transition's To to be set.
 */
using System;

namespace MidaRio
{
	public class StateService
	{
		public System.Collections.Generic.Dictionary<string, StateItem> States = new System.Collections.Generic.Dictionary<string, StateItem>();

		public StateItem InitialState;

		public void ShowEditor()
		{
			var f = new frmStateMachine(this);
			f.ShowDialog();
		}

		public void Load(string FileName)
		{
			var X = new System.Xml.XmlDocument();
			X.XmlResolver = null;
			X.Load(FileName);
			Doc = X;
		}

		public void Save(string FileName)
		{
			// The file is written twice: first from Doc, then from a document re-parsed from the
			// XML string. The second write replaces the first.
			Doc.Save(FileName);
			var Xfix = new System.Xml.XmlDocument();
			Xfix.LoadXml(XML);
			Xfix.Save(FileName);
		}

		public StateItem AddState()
		{
			var NewState = new StateItem();
			// Locate Unique name
			string NewName = "State";
			int i = 0;
			// Tries "State", then "State 1", "State 2" and so on. With "State" and "State 1"
			// taken, the loop runs twice and picks "State 2".
			while (States.ContainsKey(NewName))
			{
				i += 1;
				NewName = System.String.Format("State {0}", i);
			}
			NewState.Name = NewName;

			States.Add(NewState.Name, NewState);
			return NewState;
		}

		public StateItem AddState(string Name, string Description)
		{
			var NewState = new StateItem(Name, Description);
			// Unlike the parameterless overload, a name already in use makes Add throw rather than
			// being renamed.
			States.Add(Name, NewState);
			return NewState;
		}


		private System.Xml.XmlDocument Doc
		{
			get
			{
				var Xdoc = new System.Xml.XmlDocument();
				var xRoot = Xdoc.CreateElement("StateMachine");
				Xdoc.AppendChild(xRoot);
				if (InitialState != null)
				{
					xRoot.SetAttribute("InitialState", InitialState.Name);
				}
				foreach (StateItem S in States.Values)
				{
					S.XmlAppend(xRoot);
				}
				return Xdoc;
			}
			set
			{
				// Existing states are dropped before parsing. A document without a StateMachine
				// root therefore leaves the machine empty.
				States.Clear();
				var Xroot = (System.Xml.XmlElement)value.SelectSingleNode("StateMachine");
				if (Xroot == null)
				{
					return;
				}
				System.Xml.XmlElement Xaction;
				StateItem State;
				foreach (System.Xml.XmlElement Xstate in Xroot.SelectNodes("State"))
				{
					State = new StateItem();
					State.XMLLoad(Xstate);
					States.Add(State.Name, State);
				}

				// Connect the transitions
				StateTransition Action;
				// A missing or unknown InitialState attribute makes the lookup throw
				// KeyNotFoundException. It is swallowed, so InitialState keeps its previous value.
				try
				{
					InitialState = States[Xroot.GetAttribute("InitialState")];
				}
				catch
				{
				}

				// This second pass runs only after every state exists, so a ToState may name a
				// state that appears later in the file. An unknown ToState or a verb repeated
				// within one state throws.
				foreach (System.Xml.XmlElement Xstate in Xroot.SelectNodes("State"))
				{
					State = States[Xstate.GetAttribute("Name")];
					foreach (System.Xml.XmlElement Xaction1 in Xstate.SelectNodes("Transition"))
					{
						Xaction = (System.Xml.XmlElement)Xaction1;
						Action = new StateTransition();
						Action.XMLLoad(Xaction);
						Action.To = States[Xaction.GetAttribute("ToState")];
						State.Transitions.Add(Action.Verb, Action);
					}
				}
			}
		}

		public string XML
		{
			get
			{
				return Doc.OuterXml;
			}
			set
			{
				var X = new System.Xml.XmlDocument();
				X.XmlResolver = null;
				// An empty string loads nothing. The Doc setter then finds no root and leaves
				// States empty.
				if (value != "")
				{
					X.LoadXml(value);
				}
				Doc = X;
			}
		}
	}

	public class StateItem
	{
		public System.Collections.Generic.Dictionary<string, StateTransition> Transitions = new System.Collections.Generic.Dictionary<string, StateTransition>();

		public string Description;

		public string Name = "State";

		public StateItem()
		{
		}

		public StateItem(string Name, string Description)
		{
			this.Name = Name;
			this.Description = Description;
		}

		/// <summary>
		/// Matches by reference, so only transitions pointing at this exact StateItem object are
		/// returned.
		/// </summary>
		public System.Collections.Generic.List<StateTransition> GetTransitionsToState(StateItem State)
		{
			var List = new System.Collections.Generic.List<StateTransition>();

			foreach (StateTransition Action in this.Transitions.Values)
			{
				if (Action.To == State)
				{
					List.Add(Action);
				}
			}
			return List;
		}

		public void XMLLoad(System.Xml.XmlElement node)
		{
			this.Name = node.GetAttribute("Name");
			this.Description = node.GetAttribute("Description");
		}

		public void XMLSave(System.Xml.XmlElement node)
		{
			node.SetAttribute("Name", this.Name);
			node.SetAttribute("Description", this.Description);
		}

		public System.Xml.XmlElement XmlAppend(System.Xml.XmlElement GroupNode)
		{
			var xState = GroupNode.OwnerDocument.CreateElement("State");
			this.XMLSave(xState);
			GroupNode.AppendChild(xState);
			foreach (StateTransition Action in Transitions.Values)
			{
				Action.XmlAppend(xState);
			}
			return xState;
		}
	}


	/// <summary>
	/// Stored in XML as the numeric value via ToString("D"), for example Demote as "-1", and read
	/// back with int.Parse.
	/// </summary>
	public enum TransitionTypes
	{
		Demote = -1,
		Neutral = 0,
		Promote = 1
	}

	public class StateTransition : IDisposable
	{
		public string Verb = "Transition";
		public TransitionTypes TransitionType = TransitionTypes.Promote;
		public StateItem To;
		public string Description;


		public string TransitionTypeString
		{
			get
			{
				return this.TransitionType.ToString();
			}
			set
			{
				// Any other text, including null, falls back to Promote.
				if (value == "Demote")
				{
					TransitionType = TransitionTypes.Demote;
				}
				else if (value == "Neutral")
				{
					TransitionType = TransitionTypes.Neutral;
				}
				else
				{
					TransitionType = TransitionTypes.Promote;
				}

			}
		}

		public StateTransition Clone()
		{
			var Clone = new StateTransition();
			Clone.Copy(this);
			return Clone;
		}

		/// <summary>
		/// To is copied by reference, so the clone targets the same StateItem object.
		/// </summary>
		public void Copy(StateTransition Source)
		{
			this.To = Source.To;
			this.Verb = Source.Verb;
			this.Description = Source.Description;
			this.TransitionType = Source.TransitionType;
		}

		public void XMLLoad(System.Xml.XmlElement node)
		{
			this.Verb = node.GetAttribute("Verb");
			// If Type is missing or not an integer, the parse throws and is ignored. Description
			// is already assigned by then, and TransitionType keeps its previous value, Promote on
			// a new object.
			try
			{
				this.Description = node.GetAttribute("Description");
				this.TransitionType = (TransitionTypes)int.Parse(node.GetAttribute("Type"));
			}
			catch
			{
			}
		}

		public void XMLSave(System.Xml.XmlElement node)
		{
			node.SetAttribute("Verb", this.Verb);
			node.SetAttribute("Description", this.Description);
			node.SetAttribute("Type", this.TransitionType.ToString("D"));
			node.SetAttribute("ToState", this.To.Name);
		}

		public System.Xml.XmlElement XmlAppend(System.Xml.XmlElement StateNode)
		{
			var xTransition = StateNode.OwnerDocument.CreateElement("Transition");
			this.XMLSave(xTransition);
			StateNode.AppendChild(xTransition);
			return xTransition;
		}

		public string NodeName
		{
			get
			{
				if (this.To == null)
				{
					return this.Verb;
				}
				else
				{
					// For example, verb "Approve" to state "Done" gives "Approve -> Done".
					return string.Format("{0} -> {1}", this.Verb, this.To.Name);
				}
			}
		}

		#region IDisposable Support

		public void Dispose()
		{
			// Disposing only releases the reference to the target state.
			this.To = null;
		}

		#endregion

	}
}
