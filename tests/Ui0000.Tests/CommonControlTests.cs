/*
 * Checks that CommonControl.Load returns true and keeps what it was given, read back through the
 * ICommonControl interface.
 */
using Dashboard;
using Xunit;

namespace Ui0000.Tests
{
    public class CommonControlTests
    {
        [Fact]
        public void LoadKeepsThePathsTheItemNameAndTheContext()
        {
            var context = new DashboardDateContext { ControlFolderPath = @"Controls\" };
            var commonCtrl = new CommonControl();

            Assert.True(commonCtrl.Load(@"Plugins\Ui0000.dll", ref context));

            ICommonControl common = commonCtrl;
            Assert.Equal("Battery", common.ItemName());
            // The expected value is ControlFolderPath followed by the DLL's file name without its
            // extension: Controls\ then Ui0000.
            Assert.Equal(@"Controls\Ui0000", common.DllControlPath());
            Assert.Equal(@"Plugins\Ui0000.dll", common.DllFilePath());
            Assert.Same(context, common.GetDashboardDataContext());
        }
    }
}
