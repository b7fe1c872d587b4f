using System;
using System.Windows.Forms;

namespace ZennoRia
{
	/// <summary>
	/// Edits the document details of the workspace (Program.DrawingInfo) that report headers and
	/// footers show; Changed tells the caller whether anything was edited.
	/// </summary>
	public class frmWorkspaceInfo : Form
	{
		public bool Changed;
		private PropertyGrid gridInfo = new PropertyGrid();
		private Button cmdOK = new Button();

		public frmWorkspaceInfo()
		{
			Text = "Document Information";
			Width = 420;
			Height = 360;
			StartPosition = FormStartPosition.CenterParent;
			gridInfo.Dock = DockStyle.Fill;
			gridInfo.ToolbarVisible = false;
			gridInfo.PropertyValueChanged += delegate { Changed = true; };
			cmdOK.Text = "OK";
			cmdOK.Dock = DockStyle.Bottom;
			cmdOK.DialogResult = DialogResult.OK;
			AcceptButton = cmdOK;
			Controls.Add(gridInfo);
			Controls.Add(cmdOK);
		}

		public WorkspaceInformation DrawingInfo
		{
			get { return (WorkspaceInformation)gridInfo.SelectedObject; }
			set { gridInfo.SelectedObject = value; }
		}
	}
}
