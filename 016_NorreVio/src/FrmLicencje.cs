/*
 * Form whose constructor only builds the designer-defined grids, input boxes, combo and report.
 */
using System.Windows.Forms;

namespace NorreVio
{
    public partial class FrmLicencje : Form
    {
        public FrmLicencje()
        {
            InitializeComponent();
        }
    }
}
