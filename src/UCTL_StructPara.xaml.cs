/*
 * Shows structural parameters through a view model, and the modify button opens the editing window
 * modally, then adopts that window's data context so the panel reflects the dialog's values.
 */
using AssemblyTolSimu.DataService;
using System.Windows;
using System.Windows.Controls;

namespace AssemblyTolSimu.UCTL
{
    /// <summary>
    /// UCTL_StructPara.xaml 的交互逻辑
    /// </summary>
    public partial class UCTL_StructPara : UserControl
    {
        public UCTL_StructPara()
        {
            InitializeComponent();
            this.DataContext = new ViewModel.StructParaViewModel();
        }
        /// <summary>
        /// 修改结构参数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMdfPara_Click(object sender, RoutedEventArgs e)
        {
            WND_StructParaEdit wnd = new WND_StructParaEdit();
            wnd.ShowDialog();
            // Executes after ShowDialog returns, whether the window was confirmed or simply
            // closed.
            this.DataContext = wnd.DataContext;
        }
    }
}
