/*
 * A resizable tool window that shows four defect property panels below an add button. It restores
 * its saved settings through iccLibrary.iccRegistry.FormSetting on load and saves them again when
 * closing.
 */
using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ZennoRia.UTObjects.Defect
{
    public partial class frmDefectTable : Form
    {
        public frmDefectTable()
        {
            InitializeComponent();
        }

        private void frmDefectTable_Load(object sender, EventArgs e)
        {
            iccLibrary.iccRegistry.FormSetting.Load(this);
        }

        private void frmDefectTable_FormClosing(object sender, FormClosingEventArgs e)
        {
            iccLibrary.iccRegistry.FormSetting.Save(this);
        }
            
    
    }
}
