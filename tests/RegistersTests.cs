/*
 * Opens frmRegisters and checks that its dgRegisters grid has one row for each address from 0 to
 * 119, each named by ClassData.RegisterMap.
 */
namespace RS08Application.Tests
{
    using System;
    using System.Windows.Forms;
    using Xunit;

    public class RegistersTests
    {
        [Fact]
        public void listsEveryAddressWithItsRegisterName()
        {
            using (frmRegisters frm = new frmRegisters())
            {
                DataGridView grid = (DataGridView)frm.Controls["dgRegisters"];
                Assert.Equal(120, grid.Rows.Count);
                for (int i = 0; i < 120; i++)
                {
                    Assert.Equal(i, grid.Rows[i].Cells[1].Value);
                    Assert.Equal(Enum.GetName(typeof(ClassData.RegisterMap), i), grid.Rows[i].Cells[0].Value);
                }
                Assert.Equal("REG_DEV_MODE", grid.Rows[0].Cells[0].Value);
                // Enum.GetName returns null for 0x77 (119), so the last address has no register
                // name.
                Assert.Null(grid.Rows[0x77].Cells[0].Value);
            }
        }
    }
}
