using AssemblyTolSimu.DataService;
using AssemblyTolSimu.UCTL.ViewModel;
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

namespace AssemblyTolSimu.Tests
{
    /// <summary>
    /// 计算 as the button runs it: StructParaViewModel.ToleCalCommand, then the result files that
    /// UCTL_Result reads.
    /// </summary>
    public class CalTolTests
    {
        /// <summary>
        /// These are the seven files CalTol deletes, in its order; the second test compares the
        /// files present against this order, so the order matters.
        /// </summary>
        static readonly string[] resultFiles = { "Result_A", "Result_B", "Result_C", "Result_Encoder", "BearingA", "BearingB", "calresult" };

        /// <summary>
        /// Writes a measured section: points at 30° steps on a circle, the radius alternating by
        /// ±dRoundness/2 (two regular hexagons, so the fitted centre stays where it is).
        /// </summary>
        static string Section(string dir, string name, string header, string separator, double y, double z, double r, double dRoundness = 0)
        {
            string path = Path.Combine(dir, name);
            File.WriteAllLines(path, new[] { header }.Concat(Enumerable.Range(0, 12).Select(k =>
            {
                // Even k get r + dRoundness/2 and odd k get r - dRoundness/2; each set of six is a
                // regular hexagon about (y, z), so the fitted centre stays at (y, z).
                double rk = r + (k % 2 == 0 ? dRoundness : -dRoundness) / 2;
                // The header goes first, and Measure skips it whether it is empty, one word or two
                // words.
                return string.Format(CultureInfo.InvariantCulture, "{0}{1}{2}", y + rk * Math.Cos(k * Math.PI / 6), separator, z + rk * Math.Sin(k * Math.PI / 6));
            })));
            return path;
        }

        static string Result(string name)
        {
            string path = $"d://{name}.txt";
            // A missing file gives null, which the second test uses to see which outputs exist;
            // CalTol has already registered the code pages that gb2312 needs.
            return File.Exists(path) ? File.ReadAllText(path, Encoding.GetEncoding("gb2312")) : null;
        }

        static int RunCalculation(StructParaViewModel viewModel)
        {
            // The handler is removed in finally, so a failing run leaves nothing attached to the
            // shared instance to count in later tests.
            int events = 0;
            Action counter = () => events++;
            AchieveService.Instance.MDataRecieved += counter;
            try
            {
                viewModel.ToleCalCommand.Execute(null);
            }
            finally
            {
                AchieveService.Instance.MDataRecieved -= counter;
            }
            return events;
        }

        [Fact]
        public void AllFourSectionsGiveFitsAxisCoaxialityAndEncoderError()
        {
            string dir = Directory.CreateTempSubdirectory().FullName;
            BearingParaViewModel bearing = new BearingParaViewModel { dDiaOutter_A = 100, dDiaOutter_B = 100 };
            StructParaViewModel viewModel = new StructParaViewModel
            {
                dDisBearingB_X = 1000, dDisBearingC_X = 500, dDisEncoder_X = 800, dEncoder_Dia = 100,
                strFileNameofBearingchockA = Section(dir, "a.txt", "y z", " ", 0.1, 0.1, 50.01),
                strFileNameofBearingchockB = Section(dir, "b.csv", "y,z", ",", 0.4, 0.5, 49.995),
                // the axis runs through (0.25, 0.3) at x = 500 and (0.34, 0.42) at x = 800
                strFileNameofBearingchockC = Section(dir, "c.txt", "", "\t", 0.25, 0.35, 40, 0.01),
                strFileNameofEncoder = Section(dir, "e.txt", "encoder", " \t ", 0.37, 0.46, 30),
            };

            // Exactly one event for one Execute.
            Assert.Equal(1, RunCalculation(viewModel));

            Assert.Contains("测点数: 12", Result("Result_A"));
            Assert.Contains("圆心: (0.1000, 0.1000) mm", Result("Result_A"));
            // A radius of 50.01 gives a diameter of 100.0200.
            Assert.Contains("直径: 100.0200 mm", Result("Result_A"));
            Assert.Contains("圆度: 0.0000 mm", Result("Result_A"));
            Assert.Contains("圆心: (0.4000, 0.5000) mm", Result("Result_B"));
            Assert.Contains("直径: 99.9900 mm", Result("Result_B"));
            Assert.Contains("直径: 80.0000 mm", Result("Result_C"));
            Assert.Contains("圆度: 0.0100 mm", Result("Result_C"));
            Assert.Contains("圆心: (0.3700, 0.4600) mm", Result("Result_Encoder"));
            Assert.Contains("间隙 0.0200 mm", Result("BearingA"));
            Assert.Contains("过盈 0.0100 mm", Result("BearingB"));
            string calresult = Result("calresult");
            // B's centre lies (0.3, 0.4) from A's, a distance of 0.5 over 1000.
            Assert.Contains(string.Format(CultureInfo.InvariantCulture, "轴线倾角: {0:E} rad", Math.Atan(0.5 / 1000)), calresult);
            Assert.Contains("轴颈C同轴度: 0.1000 mm", calresult);
            // The axis at x 800 is (0.1 + 0.3·0.8, 0.1 + 0.4·0.8) = (0.34, 0.42), and the encoder
            // centre (0.37, 0.46) lies (0.03, 0.04) from it, which is 0.05.
            Assert.Contains("编码器偏心距: 0.0500 mm", calresult);
            // WND_AnglePrediction.Cal for deviation 0.05 and diameter 100
            double A = Math.Cos(Math.Atan(0.05 / 100));
            double B = Math.Asin(Math.Sqrt(A / (A + 1)));
            Assert.Contains(string.Format(CultureInfo.InvariantCulture, "编码器角度误差: {0:E} rad", Math.Atan(Math.Tan(B) * A) - B), calresult);
        }

        [Fact]
        public void PartsLeftOutShowNoResultNotEvenAnEarlierOne()
        {
            string dir = Directory.CreateTempSubdirectory().FullName;
            StructParaViewModel viewModel = new StructParaViewModel
            {
                strFileNameofBearingchockA = Section(dir, "a.txt", "y z", " ", 0, 0, 50),
                strFileNameofBearingchockB = null, strFileNameofBearingchockC = "", strFileNameofEncoder = null,
            };
            // the result file of a part left out of this run, as an earlier run left it
            File.WriteAllText("d://Result_B.txt", "earlier");

            // With only A chosen, just Result_A and BearingA exist; calresult is absent because
            // the axis needs B.
            Assert.Equal(1, RunCalculation(viewModel));
            Assert.Equal(new[] { "Result_A", "BearingA" }, resultFiles.Where(name => Result(name) != null));

            viewModel.strFileNameofBearingchockA = "";
            // Clearing the last chosen file still raises the event, and all seven files end up
            // deleted.
            Assert.Equal(1, RunCalculation(viewModel));
            Assert.DoesNotContain(resultFiles, name => Result(name) != null);
        }
    }
}
