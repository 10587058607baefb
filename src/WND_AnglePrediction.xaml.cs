/*
 * Recomputes an angle as the user types. Each box's change handler parses its text into a field
 * and calls Cal, which computes from both fields and shows the result in scientific notation, or a
 * slash on failure. The fields start at 0.01 and 100, so the other box's default applies until it
 * is edited.
 */
using AssemblyTolSimu.DataService;
using System;
using System.Windows;
using System.Windows.Controls;

namespace AssemblyTolSimu.UCTL
{
    /// <summary>
    /// WND_AnglePrediction.xaml 的交互逻辑
    /// </summary>
    public partial class WND_AnglePrediction : Window
    {
        public WND_AnglePrediction()
        {
            InitializeComponent();
        }
        double dDeviation = 0.01;
        double dDia = 100;
        /// <summary>
        /// 编码器偏心距值改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtDeviation_TextChanged(object sender, TextChangedEventArgs e)
        {
            // TextChanged can fire during InitializeComponent before txtResult exists, and this
            // guard skips that call.
            if (txtResult == null)
                return;
            //计算
            try
            {
                dDeviation = Convert.ToDouble(txtDeviation.Text);
                Cal();
            }
            catch 
            {
                txtResult.Text = "/";
                return;
            }
            
        }
        /// <summary>
        /// 编码器码盘距值改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtDia_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (txtResult == null)
                return;
            //计算
            try {
                // Empty or non-numeric text throws here and shows a slash, while dDia keeps its
                // previous value.
                dDia = double.Parse(txtDia.Text);
                Cal();
            }
            catch
            {
                txtResult.Text = "/";
                return;
            }
        }
        /// <summary>
        /// 计算
        /// </summary>
        private void Cal()
        {
            try {
                double A = Math.Cos(Math.Atan(dDeviation / dDia));
                double B = Math.Asin(Math.Sqrt(A / (A + 1)));
                // Since tan B equals √A, this is atan(A^1.5) − atan(√A); with the defaults, A ≈ 1
                // − 5e-9, giving about −2.5e-9.
                double angle = Math.Atan(Math.Tan(B) * A) - B;

                txtResult.Text = string.Format("{0:E}",angle);
            }
            catch
            {
                txtResult.Text = "/";
                return;
            }
        }
    }
}
