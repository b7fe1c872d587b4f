using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Data;

namespace MidaRio {
	public class StatePicker : UserControl 
	{

		#region Component Designer generated code
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ){
			if( disposing && components != null ){
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		}
		#endregion
		
		#region EventHandlers
		public event System.Data.StateChangeEventHandler BeforeStateChange;
		public event System.Data.StateChangeEventHandler AfterStateChange;
		#endregion
		
		public StatePicker() {
			//This call is required by the Windows.Forms Form Designer.
			InitializeComponent();

		}
		
		private StateService _srvState = new StateService();
		public void Load(System.String FileName) {
			_srvState.Load(FileName);
		}
		public System.String XML {
			get {return _srvState.XML;}
			set {_srvState.XML = value;}
		}
		
		private StateItem _CurrentState = null;
		private bool _blnShowStateLabel = true;
		/// <summary>
		/// The name is looked up in States at the moment it is set, so it is checked against
		/// whichever definition Load or XML last supplied.
		/// </summary>
		public System.String CurrentState {
			get {
				if (_CurrentState == null) {
					return "";
				} else {
					return _CurrentState.Name;
				}
			}
			set {
				// Cleared first so that a name not found in States leaves no current state instead
				// of keeping the previous one; the getter then returns "".
				_CurrentState = null;
				if (_srvState.States.ContainsKey(value)) {
					_CurrentState = (StateItem)_srvState.States[value];
				}
			}
		}
	}
}
