/*
 * Dialog that lets the user pick one date and returns it through FK_DD when OK is pressed.
 */
using System;
using System.Windows.Forms;

namespace Priratec.Windows.Forms
{
    public partial class SchtSetFK_DD : CForm
    {
        public DateTime FK_DD = DateTime.Today;

        public SchtSetFK_DD()
        {
            InitializeComponent();
            // Overrides the designer's fixed date so the picker opens on today.
            this.cDateTimePicker1.Value = DateTime.Today;
        }

        private void btn_ok_Click(object sender, EventArgs e)
        {

            FK_DD = Convert.ToDateTime(this.cDateTimePicker1.Value);
        }
    }
}
