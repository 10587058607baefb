using AssemblyTolSimu.DataService;
using System.Windows;
using System.Windows.Controls;

namespace AssemblyTolSimu.UCTL
{
    /// <summary>
    /// WND_BearingParaEdit.xaml 的交互逻辑
    /// </summary>
    public partial class WND_BearingParaEdit : Window
    {
        public WND_BearingParaEdit()
        {
            InitializeComponent();
            // A new view model on every open; it reads the shared AchieveService.Instance, so the
            // fields start from the current values.
            this.DataContext = new ViewModel.BearingParaViewModel();
        }
        /// <summary>
        /// 保存数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            // Only closes the window; the values reach the caller through the DataContext it reads
            // after ShowDialog returns.
            this.Close();
        }
    }
}
