/*
 * A user control with a three-column velocity grid under a toolbar; on load the grid is docked to
 * fill the control.
 */
using System;
using System.Windows.Forms;

namespace ZennoRia.Controls.Misc_IU.UserVelocityTable
{
    public partial class UserVelocities : UserControl
    {
        public UserVelocities()
        {
            InitializeComponent();
        }

        private void UserVelocities_Load(object sender, EventArgs e)
        {
            gridVelocities.Dock = DockStyle.Fill;
        }
    }
}
