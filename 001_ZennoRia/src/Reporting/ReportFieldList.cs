/*
 * Shows a flowing list of field-name items that can be dragged out as text tokens.
 * LoadObjectFields reflects over the given objects and writes a bold heading for each runtime
 * type, then that type's sorted public property and field names, then a fixed Global group.
 * AddField creates each item and hooks up its mouse handler. When the mouse moves over an item
 * with the left button held, a copy drag starts that carries the name in double brackets. Once the
 * drag ends, the item's cursor is stored in Feedback.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Reflection;
using System.Drawing;

namespace ZennoRia.Reporting
{
    public class ReportFieldList : UserControl
    {

        #region        ' Private variables

        #region        ' Private Members
		
		private System.ComponentModel.IContainer	components;
		
		private TextBox								txtKeywords;
		private FlowLayoutPanel flow;
        private ReportFieldItem reportFieldItem1;

        private List<String>						_lstKeywords;
		/// <summary>
		/// Set from the dragged item's GetCursor after each drag completes; nothing in this class
		/// reads it.
		/// </summary>
		public Cursor	    Feedback;
		
        #endregion
		
		#region        ' Dispose / Control Initialization
		
		protected override void	Dispose(Boolean disposing)
		{
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the text box and the flow panel both dock to fill inside a 1-pixel
        /// padding, and the flow leaves 20 pixels free on its right. The reportFieldItem1
        /// placeholder goes away as soon as Clear or LoadObjectFields empties the flow.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtKeywords = new System.Windows.Forms.TextBox();
            this.flow = new System.Windows.Forms.FlowLayoutPanel();
            this.reportFieldItem1 = new ZennoRia.Reporting.ReportFieldItem();
            this.flow.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtKeywords
            // 
            this.txtKeywords.BackColor = System.Drawing.Color.White;
            this.txtKeywords.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtKeywords.Location = new System.Drawing.Point(1, 1);
            this.txtKeywords.Multiline = true;
            this.txtKeywords.Name = "txtKeywords";
            this.txtKeywords.ReadOnly = true;
            this.txtKeywords.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtKeywords.Size = new System.Drawing.Size(385, 94);
            this.txtKeywords.TabIndex = 0;
            // 
            // flow
            // 
            this.flow.AutoScroll = true;
            this.flow.BackColor = System.Drawing.Color.Transparent;
            this.flow.Controls.Add(this.reportFieldItem1);
            this.flow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flow.Location = new System.Drawing.Point(1, 1);
            this.flow.Name = "flow";
            this.flow.Padding = new System.Windows.Forms.Padding(0, 0, 20, 0);
            this.flow.Size = new System.Drawing.Size(385, 94);
            this.flow.TabIndex = 2;
            // 
            // reportFieldItem1
            // 
            this.reportFieldItem1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.reportFieldItem1.Location = new System.Drawing.Point(1, 1);
            this.reportFieldItem1.Margin = new System.Windows.Forms.Padding(1, 1, 4, 1);
            this.reportFieldItem1.MaximumSize = new System.Drawing.Size(2333, 17);
            this.reportFieldItem1.MinimumSize = new System.Drawing.Size(19, 17);
            this.reportFieldItem1.Name = "reportFieldItem1";
            this.reportFieldItem1.Size = new System.Drawing.Size(106, 17);
            this.reportFieldItem1.TabIndex = 0;
            this.reportFieldItem1.Text = "reportFieldItem1";
            this.reportFieldItem1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FieldMouseDown);
            // 
            // ReportFieldList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.flow);
            this.Controls.Add(this.txtKeywords);
            this.Name = "ReportFieldList";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.Size = new System.Drawing.Size(387, 96);
            this.flow.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		
		#endregion
		
        #endregion

        #region        ' Constructors/Destructors
		
        public ReportFieldList()
        {
			// Default Constructor - All initializing done on control instantiation.
            InitializeComponent();
        }
		
        #endregion
		
		#region        ' Public Methods

        public void Clear()
        {
            // Layout is suspended on this control, not on flow, while every item and heading is
            // removed.
            SuspendLayout();
            flow.Controls.Clear();
            ResumeLayout();
        }

        /// <summary>
        /// Each name goes through AddField, so blank or whitespace-only names are skipped. Items
        /// are appended after whatever the flow already holds, since nothing is cleared here.
        /// </summary>
        public void AddSpecialFields(params String[] Fields)
        {
            foreach (String fieldname in Fields)
            {
                AddField(fieldname);
            }
        }

        public void LoadObjectFields(Boolean ShowPreview, params object[] SourceObjects)
        {
            // Existing items are cleared first, so each call rebuilds the whole list. Flow layout
            // stays suspended until every heading and item is in.
            flow.SuspendLayout();
            flow.Controls.Clear();

            List<String> lstNames;
            ReportFieldItem newField = null;

            Label tmpLabel;
            Type objType;

            foreach (object SourceObject in SourceObjects)
            {
                lstNames = new List<String>();
                newField = null;
                objType = SourceObject.GetType();

                tmpLabel = new Label();
                tmpLabel.Text = objType.Name + ":";
                tmpLabel.Font = new Font("Tahoma", 9, FontStyle.Bold);
                tmpLabel.AutoSize= true;
                // The break after the heading makes the type's first field start on the next row.
                flow.SetFlowBreak(tmpLabel, true);
                flow.Controls.Add(tmpLabel);

                // Public properties and public fields, static ones included, go into one list
                // sorted with the default string comparer, so properties and fields interleave
                // alphabetically.
                foreach (PropertyInfo pInfo in objType.GetProperties())
                {
                    lstNames.Add(pInfo.Name);
                }

                foreach (FieldInfo fInfo in objType.GetFields())
                {
                    lstNames.Add(fInfo.Name);
                }
                lstNames.Sort();

                if (ShowPreview)
                {
                    // Preview is placed before the sorted names rather than sorted among them.
                    newField = AddField("Preview");
                }

                foreach (String s in lstNames)
                {
                    newField = AddField(s);

                }
                // The break after the type's last item keeps the next heading on its own row. If
                // SourceObjects is empty, only the Global group appears.
                if (newField != null)
                    flow.SetFlowBreak(newField, true);
            }

            tmpLabel = new Label();
            tmpLabel.Text = "Global:";
            tmpLabel.Font = new Font("Tahoma", 9, FontStyle.Bold);
            tmpLabel.AutoSize = true;
            flow.SetFlowBreak(tmpLabel, true);
            flow.Controls.Add(tmpLabel);

            // These four names are appended whatever objects were passed.
            AddField("WorkspaceFileName");
            AddField("DrawingFull");
			AddField("DrawingSide");
			AddField("DrawingTop");

            flow.ResumeLayout();
        }

        private ReportFieldItem AddField(String Name)
        {
            // The name is trimmed only for this test; the item keeps the text as given. A blank
            // name adds nothing and returns null.
            if (Name.Trim().Length > 0)
            {
                ReportFieldItem newField = new ReportFieldItem();
                newField.Text = Name;
                newField.MouseMove += new MouseEventHandler(FieldMouseDown);
                flow.Controls.Add(newField);
                return newField;
            }
            return null;
        }
		
		#endregion
		
		#region        ' Public Properties
		
        public List<String> Keywords
        {
            get
            {
                return _lstKeywords;
            }
        }
		
		#endregion
		
		#region        ' Events
		
        /// <summary>
        /// Attached to MouseMove, so a drag starts as soon as the pointer moves with the left
        /// button held. DoDragDrop blocks until the drop or cancel. For an item named DrawingTop
        /// the payload is [[DrawingTop]], and Feedback is updated only after the drag returns.
        /// </summary>
        private void FieldMouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                ReportFieldItem btnField = (ReportFieldItem)sender;
                string fName = btnField.Text;
                btnField.DoDragDrop(String.Format("[[{0}]]", fName), DragDropEffects.Copy);
                Feedback = btnField.GetCursor();
            }
        }

		#endregion
        
    }
}
