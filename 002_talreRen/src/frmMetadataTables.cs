/*
 * Provides a tree editor for table and field metadata kept in the _MDTables and _MDFields tables,
 * a helper that appends diagnostic lines to a text file, and a small message dialog. The tree
 * lists tables and views, and loads each table's fields only when it is first expanded. Selecting
 * a node loads its table or field metadata into the property grid. The pending edit is saved
 * before the next selection and when the form closes. Reordering fields with the move buttons or
 * by drag and drop rewrites the Ordinal values from the new node order. Initialize must run before
 * the tree or any handler uses the engine.
 */
namespace talreRen
{
    using sytarexLibrary;
    using Properties;
    using System;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

    public partial class frmMetadataTables : Form
    {
        // Imagelist
        private const string IMG_TABLE = "table";
        /// <summary>
        /// Image keys also mark what a node stands for, and the handlers test them. A field named
        /// UUID gets IMG_KEY instead of IMG_FIELD, which keeps it out of moving and gives it
        /// ordinal -1.
        /// </summary>
        private const string IMG_FIELD = "field";
        private const string IMG_VIEW = "view";
        private const string IMG_KEY = "key";

        /// <summary>
        /// Dummy child text that makes a table node expandable before its fields are loaded; its
        /// presence as first child means the fields have not been loaded yet.
        /// </summary>
        private const string WAIT = "Wait...";

        /// <summary>
        /// Both are set by Initialize; the engine is taken from the cache, so all queries here use
        /// the cache's connection.
        /// </summary>
        private MetadataCache _MetadataCache = null;
        private SimpleDataEngine _Engine = null;

        private TreeNode nodeRoot;
        private TreeNode nodeFolderTables;
        private TreeNode nodeFolderViews;

        public frmMetadataTables()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must be called once after construction, because InitTree and every handler that queries
        /// the database depend on _Engine.
        /// </summary>
        public void Initialize(MetadataCache metadataCache)
        {
            _MetadataCache = metadataCache;
            _Engine = _MetadataCache.Engine;
            InitTree();
        }

        /// <summary>
        /// Rebuilds the whole tree from scratch, so fields already loaded collapse back to the WAIT
        /// placeholder.
        /// </summary>
        private void InitTree()
        {
            TreeNode NewNode;
            TreeNode FolderNode;
            String NewImageKey;
            DataTable dt;

            treeMetadata.Nodes.Clear();

            nodeRoot = treeMetadata.Nodes.Add("", "Database _Metadata", "database");
            nodeRoot.SelectedImageKey = nodeRoot.ImageKey;

            nodeFolderTables = nodeRoot.Nodes.Add("FolderTables", "Tables", "folder");
            nodeFolderTables.SelectedImageKey = nodeFolderTables.ImageKey;

            nodeFolderViews = nodeRoot.Nodes.Add("FolderViews", "Views", "folder");
            nodeFolderViews.SelectedImageKey = nodeFolderViews.ImageKey;

            // The subquery looks up each name's type_desc in sys.all_objects, which decides below
            // whether the row goes under Views or Tables.
            String sql = "select TableName, (select top 1 type_desc from sys.all_objects where name = _MDTables.TableName) as MDType from _MDTables";
            if (txtFilter.Text.Length > 0)
            {
                sql += " where TableName like @Filter";
                // The filter is wrapped in wildcards so it matches anywhere in the name, e.g.
                // "Cust" becomes "%Cust%".
                dt = _Engine.ExecuteTableReader(sql, "_MDTables", new object[] { "%" + txtFilter.Text + "%" });
            }
            else
            {
                dt = _Engine.OpenQuery(sql);
            }

            foreach (DataRow row in dt.Rows)
            {
                // Case-insensitive match on "VIEW"; any other type lands in the Tables folder.
                if (string.Compare(SafeDataCaster.ToString(row["MDType"]), "VIEW", true) == 0)
                {
                    FolderNode = nodeFolderViews;
                    NewImageKey = IMG_VIEW;
                }
                else
                {
                    FolderNode = nodeFolderTables;
                    NewImageKey = IMG_TABLE;
                }

                NewNode = FolderNode.Nodes.Add((string)row["TableName"], (string)row["TableName"], NewImageKey);
                NewNode.SelectedImageKey = NewNode.ImageKey;

                // Gives the node an expand arrow without querying its fields yet.
                NewNode.Nodes.Add(WAIT);
            }

            nodeRoot.Expand();
            nodeFolderViews.Expand();
            nodeFolderTables.Expand();
        }

        private void ExpandTableNode(TreeNode TableNode)
        {
            TreeNode NewNode;
            String Name;
            // Fields arrive sorted by Ordinal, which UpdateTableOrdinals rewrites, so the child
            // order matches the stored order.
            DataTable dt = _Engine.ExecuteTableReader(string.Format("select FieldName from _MDFields where TableName=@TableName order by Ordinal", TableNode.Text), "_MDFields", TableNode.Text);
            // Clearing first removes the WAIT placeholder, so later expansions skip reloading.
            TableNode.Nodes.Clear();

            foreach (DataRow row in dt.Rows)
            {

                // Node keys take the form "Table.Field", e.g. "Orders.Amount", while the displayed
                // text is just the field name.
                Name = String.Format("{0}.{1}", TableNode.Text, row["FieldName"]);
                NewNode = TableNode.Nodes.Add(Name, (string)row["FieldName"], IMG_FIELD);
                // ToUpper makes the UUID test case-insensitive.
                if (NewNode.Text.ToUpper() == "UUID")
                {
                    NewNode.ImageKey = IMG_KEY;
                }
                NewNode.SelectedImageKey = NewNode.ImageKey;
            }
        }

        private void cmdSyncTable_Click(object sender, EventArgs e)
        {
            frmTableName f = new frmTableName();
            f.TableName = SelectedTableName();
            f.ShowDialog();
            if (f.DialogResult == DialogResult.OK)
            {
                // After syncing, the tree is rebuilt so new or removed tables show up.
                _MetadataCache.SyncTableMetadata(f.TableName);
                InitTree();
            }
        }

        /// <summary>
        /// For a field or key node the parent's text is the table name; with nothing selected, or a
        /// folder or root node selected, an empty string is returned.
        /// </summary>
        private string SelectedTableName()
        {
            TreeNode tn = treeMetadata.SelectedNode;

            if (tn != null)
            {
                if (tn.ImageKey == IMG_TABLE || tn.ImageKey == IMG_VIEW)
                {
                    return tn.Text;
                }

                if (tn.ImageKey == IMG_FIELD || tn.ImageKey == IMG_KEY)
                {
                    return tn.Parent.Text;
                }
            }
            return "";
        }

        private void treeMetadata_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            if (e.Node.ImageKey == IMG_TABLE || e.Node.ImageKey == IMG_VIEW)
            {
                // Fields load only while the placeholder is still the first child, which makes
                // this a one-time load per tree build.
                if (e.Node.FirstNode.Text == WAIT)
                {
                    ExpandTableNode(e.Node);
                }
            }
        }

        private void treeMetadata_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
        }

        private void treeMetadata_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Both move buttons end up enabled only for ordinary field nodes; key nodes and tables
            // leave them disabled.
            cmdFieldMoveUp.Enabled = false;
            if (e.Node.ImageKey == IMG_TABLE || e.Node.ImageKey == IMG_VIEW)
            {
                MetadataTable table = MetadataTable.MetadataLoad(_Engine, e.Node.Text);

                this.Properties.SelectedObject = table;
                this.Properties.Refresh();
            }
            else if (e.Node.ImageKey == IMG_FIELD || e.Node.ImageKey == IMG_KEY)
            {
                MetadataField f = MetadataField.MetadataLoad(_Engine, e.Node.Parent.Text, e.Node.Text);

                this.Properties.SelectedObject = f;
                this.Properties.Refresh();
            }
            cmdFieldMoveUp.Enabled = e.Node.ImageKey == IMG_FIELD;
            cmdFieldMoveDown.Enabled = cmdFieldMoveUp.Enabled;
        }

        private void treeMetadata_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            // Saves the object still shown in the grid before the selection moves away, so edits
            // are written even when the user never leaves the grid explicitly.
            SaveEdits();
        }

        private void SaveEdits()
        {
            if (this.Properties.SelectedObject != null)
            {
                if (this.Properties.SelectedObject is MetadataTable)
                {
                    (this.Properties.SelectedObject as MetadataTable).MetadataSave(_Engine);
                    // Clearing the grid after saving keeps the same object from being saved again
                    // on the next selection change or on closing.
                    this.Properties.SelectedObject = null;
                }
                else if (this.Properties.SelectedObject is MetadataField)
                {
                    (this.Properties.SelectedObject as MetadataField).MetadataSave(_Engine);
                    this.Properties.SelectedObject = null;
                }
            }
        }

        private void cmdAddTableToPCache_Click(object sender, EventArgs e)
        {
            frmTableName f = new frmTableName();
            f.TableName = SelectedTableName();
            f.ShowDialog();
            if (f.DialogResult == DialogResult.OK)
            {
                // The table is removed before it is added again.
                PersistantCache.RemoveTableFromPCache(_Engine, f.TableName);
                PersistantCache.AddTableToPCache(_Engine, f.TableName);
            }
            // Brings this form back in front after the name dialog closes, whatever its result.
            this.BringToFront();
        }

        private void txtFilter_TextChanged(object sender, EventArgs e)
        {
            // Every keystroke rebuilds the tree with a new query.
            InitTree();
        }

        private void frmMetadataTables_FormClosing(object sender, FormClosingEventArgs e)
        {
            SaveEdits();
        }

        private void splitContainer1_Resize(object sender, EventArgs e)
        {
            // The filter box tracks the container width, leaving 50 pixels beside it.
            txtFilter.Size = new Size(splitContainer1.Width - 50, txtFilter.Height);
            toolbarFilter.Refresh();
        }

        private void cmdFilterClear_Click(object sender, EventArgs e)
        {
            // Setting the text fires txtFilter_TextChanged, which reloads the unfiltered tree.
            txtFilter.Text = "";
        }

        private void cmdFieldMoveUp_Click(object sender, EventArgs e)
        {
            TreeNode t = treeMetadata.SelectedNode;
            TreeNode p = t.Parent;
            TreeNode a = t.PrevNode;

            if (a == null)
            {
                return;
            }

            // A field cannot move above the UUID key node, because both nodes must be plain
            // fields.
            if (t.ImageKey == IMG_FIELD && a.ImageKey == IMG_FIELD)
            {
                p.Nodes.Remove(t);
                // The previous node precedes t, so removing t leaves its index unchanged; e.g. t
                // at 3 and a at 2, t is reinserted at 2, ahead of a.
                p.Nodes.Insert(a.Index, t);
                treeMetadata.SelectedNode = t;
                UpdateTableOrdinals(p);
            }
        }

        /// <summary>
        /// Walks the children in tree order, giving the key node -1 and the rest 1, 2, 3 and so on.
        /// For children UUID, A, B, C the result is -1, 1, 2, 3. The second statement then
        /// overrides some of these.
        /// </summary>
        private void UpdateTableOrdinals(TreeNode nodeTable)
        {
            int iOrdinal = 0;
            int iNewOrdinal;

            foreach (TreeNode t in nodeTable.Nodes)
            {
                if (t.ImageKey == IMG_KEY)
                {
                    iNewOrdinal = -1;
                }
                else
                {
                    iOrdinal++;
                    iNewOrdinal = iOrdinal;
                }

                _Engine.ExecuteNonQuery("update _MDFields set Ordinal=@Ordinal where TableName=@TableName and FieldName=@FieldName", iNewOrdinal, nodeTable.Text, t.Text);
            }
            // Fields shown neither as column nor as filter, except UUID, move to the bottom of the list
            _Engine.ExecuteNonQuery(string.Format("update _MDFields set Ordinal={0} where TableName={1} and ShowColumn!=1 and ShowFilter!=1 and FieldName not like 'UUID'", 1000, "@TableName"), nodeTable.Text);

        }

        private void cmdFieldMoveDown_Click(object sender, EventArgs e)
        {
            TreeNode t = treeMetadata.SelectedNode;
            TreeNode p = t.Parent;
            TreeNode n = t.NextNode;

            if (n == null)
            {
                return;
            }

            if (t.ImageKey == IMG_FIELD && n.ImageKey == IMG_FIELD)
            {
                p.Nodes.Remove(t);
                // Removing t shifts n down by one, so n.Index + 1 is the slot just after n; e.g. t
                // at 2 and n at 3, n becomes 2 and t goes to 3.
                p.Nodes.Insert(n.Index + 1, t);
                treeMetadata.SelectedNode = t;
                UpdateTableOrdinals(p);
            }
        }


        private void treeMetadata_MouseDown(object sender, MouseEventArgs e)
        {
            TreeView myTreeView = (TreeView)sender;
            TreeNode node = myTreeView.GetNodeAt(e.X, e.Y);

            // Only plain field nodes start a drag; a key node can serve as a drop target but
            // cannot be dragged.
            if (node != null && node.ImageKey == IMG_FIELD)
            {
                myTreeView.SelectedNode = node;
                if (node != null)
                {
                    this.AllowDrop = true;
                    // DoDragDrop does not return until the drag ends, and the DragDrop handler
                    // turns AllowDrop off again.
                    myTreeView.DoDragDrop(node, DragDropEffects.Move);
                }
            }
        }

        private void treeMetadata_DragOver(object sender, DragEventArgs e)
        {
            // The drop is refused unless the pointer is over a field or key node of the same table,
            // other than the dragged one.
            e.Effect = DragDropEffects.None;
            TreeNode droppedNode = (TreeNode)e.Data.GetData(typeof(TreeNode));
            if (droppedNode != null)
            {
                Point pt = new Point(e.X, e.Y);
                // DragEventArgs gives screen coordinates, so they are converted before hit-testing
                // the tree.
                pt = treeMetadata.PointToClient(pt);
                TreeNode targetNode = treeMetadata.GetNodeAt(pt);

                if (targetNode != null && targetNode != droppedNode && targetNode.Parent == droppedNode.Parent)
                {
                    if (targetNode.ImageKey == IMG_FIELD || targetNode.ImageKey == IMG_KEY)
                    {
                        e.Effect = DragDropEffects.Move;
                    }
                }
            }
        }

        private void treeMetadata_DragDrop(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.None;
            TreeNode droppedNode = (TreeNode)e.Data.GetData(typeof(TreeNode));
            if (droppedNode != null)
            {
                Point pt = new Point(e.X, e.Y);
                pt = treeMetadata.PointToClient(pt);
                TreeNode targetNode = treeMetadata.GetNodeAt(pt);

                if (targetNode != null && targetNode != droppedNode && targetNode.Parent == droppedNode.Parent)
                {
                    if (targetNode.ImageKey == IMG_FIELD || targetNode.ImageKey == IMG_KEY)
                    {
                        droppedNode.Parent.Nodes.Remove(droppedNode);
                        // The dropped node always ends up directly after the target. Dragging
                        // index 1 onto index 3 removes it, shifting the target to 2, and reinserts
                        // at 3. Dragging index 3 onto index 1 reinserts at 2.
                        targetNode.Parent.Nodes.Insert(targetNode.Index + 1, droppedNode);
                        UpdateTableOrdinals(targetNode.Parent);
                    }
                }
            }
            this.AllowDrop = false;
        }
    }

    public static class DBCommon
    {
        public static void DiagLog(string Message)
        {
            try
            {
                // Appends (second argument true) to DBEngineDiag.txt in the user's Personal
                // folder.
                using (StreamWriter sw = new StreamWriter(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\" + "DBEngineDiag.txt", true))
                {
                    sw.WriteLine(Message);
                    sw.Close();
                }
            }
            catch
            { }
        }
    }

    public class frmMessageBox : Form
    {
        /// <summary>
        /// Margin used for the icon's position and the message label's top edge.
        /// </summary>
        const int PAD = 12;

        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdNo = new System.Windows.Forms.Button();
            this.imgIcon = new System.Windows.Forms.PictureBox();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.lblMessage = new sytarexWrapLabel();
            ((System.ComponentModel.ISupportInitialize)(this.imgIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // cmdOK
            // 
            this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdOK.AutoSize = true;
            this.cmdOK.Font = new System.Drawing.Font("Arial Unicode MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdOK.Location = new System.Drawing.Point(357, 160);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 26);
            this.cmdOK.TabIndex = 0;
            this.cmdOK.Text = "OK";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdNo
            // 
            this.cmdNo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdNo.AutoSize = true;
            this.cmdNo.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdNo.Font = new System.Drawing.Font("Arial Unicode MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdNo.Location = new System.Drawing.Point(49, 160);
            this.cmdNo.Name = "cmdNo";
            this.cmdNo.Size = new System.Drawing.Size(75, 25);
            this.cmdNo.TabIndex = 1;
            this.cmdNo.Text = "Cancel";
            this.cmdNo.UseVisualStyleBackColor = true;
            this.cmdNo.Click += new System.EventHandler(this.cmdNo_Click);
            // 
            // imgIcon
            // 
            this.imgIcon.BackColor = System.Drawing.Color.Transparent;
            this.imgIcon.Location = new System.Drawing.Point(PAD, PAD);
            this.imgIcon.Name = "imgIcon";
            this.imgIcon.Size = new System.Drawing.Size(11, 16);
            this.imgIcon.TabIndex = 3;
            this.imgIcon.TabStop = false;
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCancel.AutoSize = true;
            this.cmdCancel.Font = new System.Drawing.Font("Arial Unicode MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdCancel.Location = new System.Drawing.Point(276, 160);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 25);
            this.cmdCancel.TabIndex = 4;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Visible = false;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // lblMessage
            // 
            this.lblMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMessage.Font = new System.Drawing.Font("Arial Unicode MS", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMessage.Location = new System.Drawing.Point(49, PAD);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(383, 16);
            this.lblMessage.TabIndex = 2;
            this.lblMessage.Text = "sytarexWrapLabel1";
            // 
            // frmMessageBox
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(444, 199);
            this.ControlBox = false;
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.cmdNo);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.imgIcon);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmMessageBox";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "frmMessageBox";
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.frmMessageBox_Layout);
            ((System.ComponentModel.ISupportInitialize)(this.imgIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion



        public frmMessageBox()
        {
            InitializeComponent();
        }

        private void frmMessageBox_Layout(object sender, LayoutEventArgs e)
        {
            // Height minus ClientSize.Height is the size of the border and title bar, so the
            // client area becomes button height plus label height plus 48; e.g. 26 + 16 + 48 gives
            // a client height of 90.
            this.Height = this.Height - this.ClientSize.Height + cmdOK.Height + lblMessage.Height + 48;
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            // The dialog is hidden rather than closed, and focus goes back to the owner when one
            // is set.
            DialogResult = DialogResult.OK;
            Hide();
            Owner?.Focus();
        }

        private void cmdNo_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.No;
            Hide();
            Owner?.Focus();
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Hide();
            Owner?.Focus();
        }
        /// <summary>
        /// Internal, so other code in the assembly can set the message, icon and buttons directly.
        /// </summary>
        internal System.Windows.Forms.Button cmdOK;
        internal System.Windows.Forms.Button cmdNo;
        internal sytarexWrapLabel lblMessage;
        internal System.Windows.Forms.PictureBox imgIcon;
        internal System.Windows.Forms.Button cmdCancel;
    }
}
