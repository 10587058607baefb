/*
 * Builds the demo window in code: structure parameters, bearing parameters and a button stacked at
 * the top of a DockPanel, with the result control filling the rest, then runs the WPF application.
 */
using AssemblyTolSimu.UCTL;
using System;
using System.Windows;
using System.Windows.Controls;

namespace AssemblyTolSimu.Example
{
    /// <summary>
    /// 启动: 一个窗口, 放结构参数、轴承参数与结果控件, 一个按钮打开编码器角度预测窗口
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// WPF needs its UI thread in a single-threaded apartment.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            Application app = new Application();
            Button btnAnglePrediction = new Button { Content = "编码器角度预测" };
            btnAnglePrediction.Click += (sender, e) => new WND_AnglePrediction().Show();
            DockPanel panel = new DockPanel();
            foreach (UIElement element in new UIElement[] { new UCTL_StructPara(), new UCTL_BearingPara(), btnAnglePrediction })
            {
                DockPanel.SetDock(element, Dock.Top);
                panel.Children.Add(element);
            }
            //结果控件占满其余部分
            panel.Children.Add(new UCTL_Result());
            app.Run(new Window { Title = "AssemblyTolSimu", Content = panel, Width = 800, Height = 900 });
        }
    }
}
