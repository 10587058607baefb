/*
 * Edit window for structural parameters that binds a fresh view model when opened; confirming only
 * closes it, and the opener reads back DataContext after ShowDialog returns.
 */
using AssemblyTolSimu.DataService;
using System.Windows;
using System.Windows.Controls;

namespace AssemblyTolSimu.UCTL
{
    /// <summary>
    /// WND_StructParaEdit.xaml 的交互逻辑
    /// </summary>
    public partial class WND_StructParaEdit : Window
    {
        public WND_StructParaEdit()
        {
            InitializeComponent();
            this.DataContext = new ViewModel.StructParaViewModel();
        }
        /// <summary>
        /// 确认
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnConfirm_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
