/*
 * Keeps the program options as public fields, fills them from the app settings when the form is
 * built, and gives them to other code through the colour and unit helpers. The BoolOptions and
 * ColorOptions arrays drive everything by reflection: loading, saving, building one control per
 * option, and copying values between fields and controls. Each control's Tag holds its field name.
 * Showing the form copies the fields into the controls, OK copies the controls back and saves, and
 * Cancel leaves the fields as they were.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using iccLibrary;

namespace ZennoRia
{
	/// <summary>
	/// Program options: units, start-up choices and drawing colours. Every field named in
	/// BoolOptions and ColorOptions is kept between runs in the app settings ("Options.Name").
	/// </summary>
	public class frmOptions : Form
	{
		/// <summary>
		/// Millimetres and inches are separate check boxes, so both or neither can be on;
		/// PreferedUnits decides which one counts.
		/// </summary>
		public bool UnitMM = true;
		public bool UnitInch = false;
		public bool AutoOpenLast = false;
		public bool AutoOpenNewBeamsetParameterForms = true;

		public Color DimensionLineColor = Color.SteelBlue;
		public Color DimensionTextColor = Color.Navy;
		public Color LabelTextColor = Color.Black;
		public Color BeamSpreadColor = Color.FromArgb(80, Color.Yellow);
		public Color NearFieldColor = Color.Orange;
		public Color FocalPointColor = Color.Red;
		public Color GateColor = Color.LimeGreen;
		public Color SpatialResolutionColor = Color.Magenta;

		/// <summary>
		/// Each entry must match a public field of this class exactly, bool in the first array and
		/// Color in the second, because every lookup goes through GetType().GetField(Name).
		/// </summary>
		private static readonly string[] BoolOptions = { "UnitMM", "UnitInch", "AutoOpenLast", "AutoOpenNewBeamsetParameterForms" };
		private static readonly string[] ColorOptions = { "DimensionLineColor", "DimensionTextColor", "LabelTextColor", "BeamSpreadColor",
			"NearFieldColor", "FocalPointColor", "GateColor", "SpatialResolutionColor" };
		// Leg N of every beam is drawn in colour N, repeating after the last.
		private static readonly Color[] SegmentColors = { Color.Red, Color.Orange, Color.Gold, Color.LimeGreen, Color.DodgerBlue, Color.MediumOrchid };

		private TableLayoutPanel tblOptions;

		public frmOptions()
		{
			LoadSettings();
			InitializeComponent();
		}

		public Color BeamSegmentColor(int Segment)
		{
			// Math.Abs lets a negative index pick a colour too: segment 7 gives 7 % 6 = 1
			// (Orange), and -2 gives 2 (Gold).
			return SegmentColors[Math.Abs(Segment) % SegmentColors.Length];
		}

		/// <summary>
		/// Inches only when millimetres are off.
		/// </summary>
		public ValueScaleUnit PreferedUnits()
		{
			return (UnitInch && !UnitMM) ? ValueScaleUnit.IN : ValueScaleUnit.mm;
		}

		public ESGraphics3.ScaleUnits DrawingScaleUnits()
		{
			return PreferedUnits() == ValueScaleUnit.IN ? ESGraphics3.ScaleUnits.Inch : ESGraphics3.ScaleUnits.Millimeter;
		}

		private void LoadSettings()
		{
			foreach (string Name in BoolOptions)
			{
				FieldInfo fi = GetType().GetField(Name);
				// The current field value is passed as the default, so an option with nothing
				// stored keeps its initializer. Only the exact text "True" reads as true.
				fi.SetValue(this, iccRegistry.AppSetting.Load("Options." + Name, fi.GetValue(this).ToString()) == Boolean.TrueString);
			}
			foreach (string Name in ColorOptions)
			{
				FieldInfo fi = GetType().GetField(Name);
				// An empty result means nothing was stored, and the field keeps its initial
				// colour. Otherwise the text is the ARGB integer written by SaveSettings.
				string strValue = iccRegistry.AppSetting.Load("Options." + Name, "");
				if (strValue.Length > 0)
					fi.SetValue(this, Color.FromArgb(int.Parse(strValue)));
			}
		}

		private void SaveSettings()
		{
			foreach (string Name in BoolOptions)
				iccRegistry.AppSetting.Save("Options." + Name, GetType().GetField(Name).GetValue(this).ToString());
			foreach (string Name in ColorOptions)
				iccRegistry.AppSetting.Save("Options." + Name, ((Color)GetType().GetField(Name).GetValue(this)).ToArgb().ToString());
		}

		/// <summary>
		/// One check box per choice and one colour button per colour, each tagged with its field
		/// name; OK copies them back into the fields and saves.
		/// </summary>
		private void InitializeComponent()
		{
			this.tblOptions = new TableLayoutPanel();
			this.tblOptions.Dock = DockStyle.Fill;
			this.tblOptions.ColumnCount = 2;
			this.tblOptions.AutoScroll = true;
			this.tblOptions.Padding = new Padding(8);

			foreach (string Name in BoolOptions)
			{
				CheckBox chk = new CheckBox();
				chk.Text = Name;
				chk.Tag = Name;
				chk.AutoSize = true;
				this.tblOptions.Controls.Add(chk);
				this.tblOptions.SetColumnSpan(chk, 2);
			}
			foreach (string Name in ColorOptions)
			{
				Label lbl = new Label();
				lbl.Text = Name;
				lbl.AutoSize = true;
				Button cmd = new Button();
				cmd.Tag = Name;
				cmd.Size = new Size(60, 20);
				cmd.FlatStyle = FlatStyle.Flat;
				cmd.Click += new EventHandler(this.cmdColor_Click);
				this.tblOptions.Controls.Add(lbl);
				this.tblOptions.Controls.Add(cmd);
			}

			Button cmdOK = new Button();
			cmdOK.Text = "OK";
			cmdOK.Click += new EventHandler(this.cmdOK_Click);
			Button cmdCancel = new Button();
			cmdCancel.Text = "Cancel";
			cmdCancel.DialogResult = DialogResult.Cancel;
			FlowLayoutPanel pnlButtons = new FlowLayoutPanel();
			pnlButtons.Dock = DockStyle.Bottom;
			pnlButtons.FlowDirection = FlowDirection.RightToLeft;
			pnlButtons.Height = 34;
			pnlButtons.Controls.Add(cmdCancel);
			pnlButtons.Controls.Add(cmdOK);

			this.AcceptButton = cmdOK;
			this.CancelButton = cmdCancel;
			this.ClientSize = new Size(380, 400);
			this.Controls.Add(this.tblOptions);
			this.Controls.Add(pnlButtons);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Options";
		}

		/// <summary>
		/// The form is shown again and again, so each showing starts from the stored values.
		/// </summary>
		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			if (!Visible) return;
			foreach (Control c in this.tblOptions.Controls)
			{
				// Buttons are painted opaque (alpha 255) so the swatch is visible; cmdOK_Click
				// puts the field's own alpha back.
				if (c is CheckBox)
					((CheckBox)c).Checked = (bool)GetType().GetField((string)c.Tag).GetValue(this);
				else if (c is Button)
					c.BackColor = Color.FromArgb(255, (Color)GetType().GetField((string)c.Tag).GetValue(this));
			}
		}

		private void cmdColor_Click(object sender, EventArgs e)
		{
			Button cmd = (Button)sender;
			ColorDialog dlg = new ColorDialog();
			// The dialog opens on the button's current, opaque colour, so picking repeatedly
			// before OK builds on the last pick.
			dlg.Color = cmd.BackColor;
			if (dlg.ShowDialog(this) == DialogResult.OK)
				cmd.BackColor = dlg.Color;
		}

		/// <summary>
		/// A picked colour keeps the alpha of the colour it replaces, so translucent fills stay so.
		/// </summary>
		private void cmdOK_Click(object sender, EventArgs e)
		{
			foreach (Control c in this.tblOptions.Controls)
			{
				if (c is CheckBox)
					GetType().GetField((string)c.Tag).SetValue(this, ((CheckBox)c).Checked);
				else if (c is Button)
				{
					FieldInfo fi = GetType().GetField((string)c.Tag);
					// For example, BeamSpreadColor has alpha 80. If Blue is picked, the button's
					// alpha is dropped and the field becomes FromArgb(80, Blue).
					fi.SetValue(this, Color.FromArgb(((Color)fi.GetValue(this)).A, c.BackColor));
				}
			}
			// The values are saved before the dialog closes. Cancel skips this whole method, and
			// the next showing resets the controls from the unchanged fields.
			SaveSettings();
			this.DialogResult = DialogResult.OK;
		}
	}
}
