/*
 * Shows a popup grid of ten picture buttons, each of which overwrites the weld geometry of the
 * editor's current piece with a preset bevel outline. Every handler clears
 * objPieceWeld.thePiece.WeldGeometry and adds a fixed set of points. Most handlers add only the
 * left half and let AddMirroredPoints append the right half, which also sets MirrorWeld to true.
 * Types 3 and 4 add a full one-sided outline and set MirrorWeld to false. Each handler then closes
 * the polygon, calls OnWeldProfileChanged and closes the parent Popup, so the control expects to
 * sit directly inside a Popup.
 */
using System;
using System.Windows.Forms;
using ICC.Popups;
using ESGraphics3;
using ZennoRia.Properties;

namespace ZennoRia.Controls.DropDown
{
    public class WeldTypePicker : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components;
        private ICC.Plastic.PictureButton cmdTypeJ;
        private ICC.Plastic.PictureButton cmdTypeV;
        private ICC.Plastic.PictureButton cmdType6;
        private ICC.Plastic.PictureButton cmdType5;
        private ICC.Plastic.PictureButton cmdType4;
        private ICC.Plastic.PictureButton cmdType3;
        private ICC.Plastic.PictureButton cmdType2;
        private ICC.Plastic.PictureButton cmdType1;
        private ICC.Plastic.PictureButton cmdTypeK;
        private ICC.Plastic.PictureButton cmdTypeJPlus;
        /// <summary>
        /// Editor whose piece receives the chosen geometry; every click handler reads it without a
        /// null check.
        /// </summary>
        public frmWeldEditor objPieceWeld;
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Buttons sit in two columns at x 3 and 96, with rows every 67 px from y 3 (3, 70, 137,
        /// 204, 271). Each button is 87×61, so the grid fits the 186×336 control.
        /// </summary>
        private void InitializeComponent()
        {
            this.cmdTypeJ = new ICC.Plastic.PictureButton();
            this.cmdTypeV = new ICC.Plastic.PictureButton();
            this.cmdType6 = new ICC.Plastic.PictureButton();
            this.cmdType5 = new ICC.Plastic.PictureButton();
            this.cmdType4 = new ICC.Plastic.PictureButton();
            this.cmdType3 = new ICC.Plastic.PictureButton();
            this.cmdType2 = new ICC.Plastic.PictureButton();
            this.cmdType1 = new ICC.Plastic.PictureButton();
            this.cmdTypeK = new ICC.Plastic.PictureButton();
            this.cmdTypeJPlus = new ICC.Plastic.PictureButton();
            this.SuspendLayout();
            // 
            // cmdTypeJ
            // 
            this.cmdTypeJ.BackColor = System.Drawing.Color.Transparent;
            this.cmdTypeJ.Caption = "";
            this.cmdTypeJ.Location = new System.Drawing.Point(3, 271);
            this.cmdTypeJ.MinimumSize = new System.Drawing.Size(24, 22);
            this.cmdTypeJ.Name = "cmdTypeJ";
            this.cmdTypeJ.Picture = global::ZennoRia.Properties.Resources.WeldTypeJ;
            this.cmdTypeJ.Size = new System.Drawing.Size(87, 61);
            this.cmdTypeJ.TabIndex = 21;
            this.cmdTypeJ.Click += new System.EventHandler(this.cmdTypeJ_Click);
            // 
            // cmdTypeV
            // 
            this.cmdTypeV.BackColor = System.Drawing.Color.Transparent;
            this.cmdTypeV.Caption = "";
            this.cmdTypeV.Location = new System.Drawing.Point(3, 137);
            this.cmdTypeV.MinimumSize = new System.Drawing.Size(24, 22);
            this.cmdTypeV.Name = "cmdTypeV";
            this.cmdTypeV.Picture = global::ZennoRia.Properties.Resources.WeldTypeV;
            this.cmdTypeV.Size = new System.Drawing.Size(87, 61);
            this.cmdTypeV.TabIndex = 20;
            this.cmdTypeV.Click += new System.EventHandler(this.cmdTypeV_Click);
            // 
            // cmdType6
            // 
            this.cmdType6.BackColor = System.Drawing.Color.Transparent;
            this.cmdType6.Caption = "";
            this.cmdType6.Location = new System.Drawing.Point(3, 204);
            this.cmdType6.MinimumSize = new System.Drawing.Size(24, 22);
            this.cmdType6.Name = "cmdType6";
            this.cmdType6.Picture = global::ZennoRia.Properties.Resources.WeldType6;
            this.cmdType6.Size = new System.Drawing.Size(87, 61);
            this.cmdType6.TabIndex = 19;
            this.cmdType6.Click += new System.EventHandler(this.cmdType6_Click);
            // 
            // cmdType5
            // 
            this.cmdType5.BackColor = System.Drawing.Color.Transparent;
            this.cmdType5.Caption = "";
            this.cmdType5.Location = new System.Drawing.Point(96, 137);
            this.cmdType5.MinimumSize = new System.Drawing.Size(24, 22);
            this.cmdType5.Name = "cmdType5";
            this.cmdType5.Picture = global::ZennoRia.Properties.Resources.WeldType5;
            this.cmdType5.Size = new System.Drawing.Size(87, 61);
            this.cmdType5.TabIndex = 18;
            this.cmdType5.Click += new System.EventHandler(this.cmdType5_Click);
            // 
            // cmdType4
            // 
            this.cmdType4.BackColor = System.Drawing.Color.Transparent;
            this.cmdType4.Caption = "";
            this.cmdType4.Location = new System.Drawing.Point(96, 70);
            this.cmdType4.MinimumSize = new System.Drawing.Size(24, 22);
            this.cmdType4.Name = "cmdType4";
            this.cmdType4.Picture = global::ZennoRia.Properties.Resources.WeldType4;
            this.cmdType4.Size = new System.Drawing.Size(87, 61);
            this.cmdType4.TabIndex = 17;
            this.cmdType4.Click += new System.EventHandler(this.cmdType4_Click);
            // 
            // cmdType3
            // 
            this.cmdType3.BackColor = System.Drawing.Color.Transparent;
            this.cmdType3.Caption = "";
            this.cmdType3.Location = new System.Drawing.Point(3, 70);
            this.cmdType3.MinimumSize = new System.Drawing.Size(24, 22);
            this.cmdType3.Name = "cmdType3";
            this.cmdType3.Picture = global::ZennoRia.Properties.Resources.WeldType3;
            this.cmdType3.Size = new System.Drawing.Size(87, 61);
            this.cmdType3.TabIndex = 16;
            this.cmdType3.Click += new System.EventHandler(this.cmdType3_Click);
            // 
            // cmdType2
            // 
            this.cmdType2.BackColor = System.Drawing.Color.Transparent;
            this.cmdType2.Caption = "";
            this.cmdType2.Location = new System.Drawing.Point(96, 3);
            this.cmdType2.MinimumSize = new System.Drawing.Size(24, 22);
            this.cmdType2.Name = "cmdType2";
            this.cmdType2.Picture = global::ZennoRia.Properties.Resources.WeldType2;
            this.cmdType2.Size = new System.Drawing.Size(87, 61);
            this.cmdType2.TabIndex = 15;
            this.cmdType2.Click += new System.EventHandler(this.cmdType2_Click);
            // 
            // cmdType1
            // 
            this.cmdType1.BackColor = System.Drawing.Color.Transparent;
            this.cmdType1.Caption = "";
            this.cmdType1.Location = new System.Drawing.Point(3, 3);
            this.cmdType1.MinimumSize = new System.Drawing.Size(24, 22);
            this.cmdType1.Name = "cmdType1";
            this.cmdType1.Picture = global::ZennoRia.Properties.Resources.WeldType1;
            this.cmdType1.Size = new System.Drawing.Size(87, 61);
            this.cmdType1.TabIndex = 14;
            this.cmdType1.Click += new System.EventHandler(this.cmdType1_Click);
            // 
            // cmdTypeK
            // 
            this.cmdTypeK.BackColor = System.Drawing.Color.Transparent;
            this.cmdTypeK.Caption = "";
            this.cmdTypeK.Location = new System.Drawing.Point(96, 204);
            this.cmdTypeK.MinimumSize = new System.Drawing.Size(24, 22);
            this.cmdTypeK.Name = "cmdTypeK";
            this.cmdTypeK.Picture = global::ZennoRia.Properties.Resources.WeldTypeK;
            this.cmdTypeK.Size = new System.Drawing.Size(87, 61);
            this.cmdTypeK.TabIndex = 22;
            this.cmdTypeK.Click += new System.EventHandler(this.cmdTypeK_Click);
            // 
            // cmdTypeJPlus
            // 
            this.cmdTypeJPlus.BackColor = System.Drawing.Color.Transparent;
            this.cmdTypeJPlus.Caption = "";
            this.cmdTypeJPlus.Location = new System.Drawing.Point(96, 271);
            this.cmdTypeJPlus.MinimumSize = new System.Drawing.Size(24, 22);
            this.cmdTypeJPlus.Name = "cmdTypeJPlus";
            this.cmdTypeJPlus.Picture = global::ZennoRia.Properties.Resources.WeldTypeJPlus;
            this.cmdTypeJPlus.Size = new System.Drawing.Size(87, 61);
            this.cmdTypeJPlus.TabIndex = 23;
            this.cmdTypeJPlus.Click += new System.EventHandler(this.cmdTypeJPlus_Click);
            // 
            // WeldTypePicker
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.cmdTypeJPlus);
            this.Controls.Add(this.cmdTypeK);
            this.Controls.Add(this.cmdTypeJ);
            this.Controls.Add(this.cmdTypeV);
            this.Controls.Add(this.cmdType6);
            this.Controls.Add(this.cmdType5);
            this.Controls.Add(this.cmdType4);
            this.Controls.Add(this.cmdType3);
            this.Controls.Add(this.cmdType2);
            this.Controls.Add(this.cmdType1);
            this.Name = "WeldTypePicker";
            this.Size = new System.Drawing.Size(186, 336);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Leaves objPieceWeld null, so it must be assigned before any button is clicked.
        /// </summary>
        public WeldTypePicker()
        {
            InitializeComponent();
        }
        public WeldTypePicker(frmWeldEditor WeldEditor)
        {
            InitializeComponent();
            objPieceWeld = WeldEditor;
        }

        /// <summary>
        /// Count is read once, so appended points are not visited again. Walking backwards appends
        /// the right half in reverse order, so the outline runs down the left side and back up the
        /// right. For V, (-10,0),(0,-10) becomes (-10,0),(0,-10),(0,-10),(10,0).
        /// </summary>
        private void AddMirroredPoints(ref esgWeldBevel Weld)
        {
            for (int j = Weld.Points.Count - 1; j >= 0; j--)
            {
                Weld.Points.Add(new esgPoint(-Weld.Points[j].X, Weld.Points[j].Y));
            }
            // Mirrored handlers rely on this line to set the flag, because they do not set
            // MirrorWeld themselves.
            objPieceWeld.MirrorWeld = true;
        }

        /// <summary>
        /// Clearing first stops the new preset from being appended to the previous one. Mirroring
        /// must come before ClosePolygon so that the closed outline includes the right half. Here
        /// three left points become six.
        /// </summary>
        private void cmdType1_Click(object sender, System.EventArgs e)
        {
            esgWeldBevel NewWeld = objPieceWeld.thePiece.WeldGeometry;
            NewWeld.Points.Clear();
            NewWeld.AddPoint(-10, 0);
            NewWeld.AddPoint(-5, -5);
            NewWeld.AddPoint(-5, -10);
            AddMirroredPoints(ref NewWeld);
            NewWeld.ClosePolygon();
         
            // Runs only once the geometry is complete, so listeners see the final outline.
            objPieceWeld.OnWeldProfileChanged();
            (this.Parent as Popup).Close();
        }

        /// <summary>
        /// Same sequence as type 1 with a different left profile. The narrow top at x -5 widens to
        /// x -10 at y -10.
        /// </summary>
        private void cmdType2_Click(object sender, System.EventArgs e)
        {
            esgWeldBevel NewWeld = objPieceWeld.thePiece.WeldGeometry;
            NewWeld.Points.Clear();
            NewWeld.AddPoint(-5, 0);
            NewWeld.AddPoint(-5, -5);
            NewWeld.AddPoint(-10, -10);
            AddMirroredPoints(ref NewWeld);
            NewWeld.ClosePolygon();
         
            objPieceWeld.OnWeldProfileChanged();
            (this.Parent as Popup).Close();
        }

        /// <summary>
        /// Full outline with no mirroring: eight points on or right of x 0, with two edges going
        /// out to x 10 at the top and bottom.
        /// </summary>
        private void cmdType3_Click(object sender, System.EventArgs e)
        {
            esgWeldBevel NewWeld = objPieceWeld.thePiece.WeldGeometry;
            NewWeld.Points.Clear();
            NewWeld.AddPoint(0, 0);
            NewWeld.AddPoint(0, -5);
            NewWeld.AddPoint(0, -10);
            NewWeld.AddPoint(0, -15);
            NewWeld.AddPoint(10, -15);
            NewWeld.AddPoint(0, -10);
            NewWeld.AddPoint(0, -5);
            NewWeld.AddPoint(10, 0);
            NewWeld.ClosePolygon();

            // Types 3 and 4 clear the mirror flag that the symmetric presets set.
            objPieceWeld.MirrorWeld = false;
            objPieceWeld.OnWeldProfileChanged();
            (this.Parent as Popup).Close();
        }

        /// <summary>
        /// Left-side counterpart of type 3: the outer points are at x -10 instead of x 10.
        /// </summary>
        private void cmdType4_Click(object sender, System.EventArgs e)
        {
            esgWeldBevel NewWeld = objPieceWeld.thePiece.WeldGeometry;
            NewWeld.Points.Clear();
            NewWeld.AddPoint(-10, 0);
            NewWeld.AddPoint(0, -5);
            NewWeld.AddPoint(0, -10);
            NewWeld.AddPoint(-10, -15);
            NewWeld.AddPoint(0, -15);
            NewWeld.AddPoint(0, -10);
            NewWeld.AddPoint(0, -5);
            NewWeld.AddPoint(0, 0);
            NewWeld.ClosePolygon();

            objPieceWeld.MirrorWeld = false;
            objPieceWeld.OnWeldProfileChanged();
            (this.Parent as Popup).Close();
        }

        /// <summary>
        /// The middle point touches x 0, so after mirroring the two halves meet at (0,-5).
        /// </summary>
        private void cmdType5_Click(object sender, System.EventArgs e)
        {
            esgWeldBevel NewWeld = objPieceWeld.thePiece.WeldGeometry;
            NewWeld.Points.Clear();
            NewWeld.AddPoint(-10, 0);
            NewWeld.AddPoint(0, -5);
            NewWeld.AddPoint(-10, -10);
            AddMirroredPoints(ref NewWeld);
            NewWeld.ClosePolygon();
         
            objPieceWeld.OnWeldProfileChanged();
            (this.Parent as Popup).Close();
        }

        /// <summary>
        /// Four left points down to y -15 become eight after mirroring.
        /// </summary>
        private void cmdType6_Click(object sender, System.EventArgs e)
        {
            esgWeldBevel NewWeld = objPieceWeld.thePiece.WeldGeometry;
            NewWeld.Points.Clear();
            NewWeld.AddPoint(-10, 0);
            NewWeld.AddPoint(-5, -5);
            NewWeld.AddPoint(-5, -10);
            NewWeld.AddPoint(-10, -15);
            AddMirroredPoints(ref NewWeld);
            NewWeld.ClosePolygon();
         
            objPieceWeld.OnWeldProfileChanged();
            (this.Parent as Popup).Close();
        }

        /// <summary>
        /// Smallest preset: two left points give a four-point outline once mirrored.
        /// </summary>
        private void cmdTypeV_Click(object sender, System.EventArgs e)
        {
            esgWeldBevel NewWeld = objPieceWeld.thePiece.WeldGeometry;
            NewWeld.Points.Clear();
            NewWeld.AddPoint(-10, 0);
            NewWeld.AddPoint(0, -10);
            AddMirroredPoints(ref NewWeld);
            NewWeld.ClosePolygon();
                
            objPieceWeld.OnWeldProfileChanged();
            (this.Parent as Popup).Close();
        }
                
        /// <summary>
        /// Six points trace a curved left side from (-7,0) down to (-1,-20), which becomes twelve
        /// after mirroring.
        /// </summary>
        private void cmdTypeJ_Click(object sender, System.EventArgs e)
        {
            esgWeldBevel NewWeld = objPieceWeld.thePiece.WeldGeometry;
            NewWeld.Points.Clear();
            NewWeld.AddPoint(-7, 0);
            NewWeld.AddPoint(-6, -13);
            NewWeld.AddPoint(-4.5, -15);
            NewWeld.AddPoint(-3, -16);
            NewWeld.AddPoint(-1, -17);
            NewWeld.AddPoint(-1, -20);
            AddMirroredPoints(ref NewWeld);
            NewWeld.ClosePolygon();
         
            objPieceWeld.OnWeldProfileChanged();
            (this.Parent as Popup).Close();
        }
        
        /// <summary>
        /// Like J but the curve ends higher and one more point goes out to (-3,-20), giving seven
        /// points that become fourteen.
        /// </summary>
        private void cmdTypeJPlus_Click(object sender, System.EventArgs e)
        {
            esgWeldBevel NewWeld = objPieceWeld.thePiece.WeldGeometry;
            NewWeld.Points.Clear();
            NewWeld.AddPoint(-7, 0);
            NewWeld.AddPoint(-6, -12);
            NewWeld.AddPoint(-4.5, -14);
            NewWeld.AddPoint(-3, -15);
            NewWeld.AddPoint(-1, -16);
            NewWeld.AddPoint(-1, -18);
            NewWeld.AddPoint(-3, -20);
            AddMirroredPoints(ref NewWeld);
            NewWeld.ClosePolygon();
         
            objPieceWeld.OnWeldProfileChanged();
            (this.Parent as Popup).Close();
        }
        
        /// <summary>
        /// Five left points reach the centre line at y -14 and -17 before flaring out to (-3,-20).
        /// The mirrored copy repeats both centre points.
        /// </summary>
        private void cmdTypeK_Click(object sender, System.EventArgs e)
        {
            esgWeldBevel NewWeld = objPieceWeld.thePiece.WeldGeometry;
            NewWeld.Points.Clear();
            NewWeld.AddPoint(-6, 0);
            NewWeld.AddPoint(-4.5, -9);
            NewWeld.AddPoint(0, -14);
            NewWeld.AddPoint(0, -17);
            NewWeld.AddPoint(-3, -20);
            AddMirroredPoints(ref NewWeld);
            NewWeld.ClosePolygon();
         
            objPieceWeld.OnWeldProfileChanged();
            (this.Parent as Popup).Close();
        }
    }
}
