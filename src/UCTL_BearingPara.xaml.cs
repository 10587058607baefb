/*
 * Shows bearing parameters through a view model, and the edit button opens the editing window
 * modally, then adopts that window's data context so the panel shows the dialog's values.
 */
using AssemblyTolSimu.DataService;
using System.Windows;
using System.Windows.Controls;

namespace AssemblyTolSimu.UCTL
{
    /// <summary>
    /// UCTL_BearingPara.xaml 的交互逻辑
    /// </summary>
    public partial class UCTL_BearingPara : UserControl
    {
        public UCTL_BearingPara()
        {
            InitializeComponent();
            this.DataContext = new ViewModel.BearingParaViewModel();
        }
        /// <summary>
        /// 编辑轴承参数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnEditBearing_Click(object sender, RoutedEventArgs e)
        {
            //显示修改轴承参数的界面
            WND_BearingParaEdit wnd = new WND_BearingParaEdit();
            wnd.ShowDialog();
            // Runs only after ShowDialog returns, however the window was closed, and replaces the
            // constructor's view model.
            this.DataContext = wnd.DataContext;
        }
    }
}
