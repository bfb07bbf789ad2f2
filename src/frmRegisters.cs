/*
 * Fills a read-only grid, once at construction, with each ClassData.RegisterMap name beside its
 * numeric value.
 */
namespace RS08Application
{
    using System;
    using System.Windows.Forms;

    public partial class frmRegisters : Form
    {
        public frmRegisters()
        {
            InitializeComponent();
            loadRegisters();
        }

        private void loadRegisters()
        {
            dgRegisters.Rows.Clear();
            dgRegisters.Update();

            for (int i = 0; i < 0x78; i++)
            {
                // A value with no name gives null, which leaves that row's name blank.
                string regName = Enum.GetName(typeof(ClassData.RegisterMap), i);
                dgRegisters.Rows.Add(regName, i);
            }

        }

    }
}
