using System.Windows.Forms;

namespace GarreNia
{
    /// <summary>
    /// Empty window that hosts the controls of another viewer.
    /// </summary>
    public partial class BlankForm : Form
    {
        public BlankForm()
        {
            InitializeComponent();
        }
    }
}
