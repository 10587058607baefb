/*
 * Holds one shared set of bearing and structure parameters and four measurement file paths, and
 * turns them into GB2312 result text files. CalTol first deletes all seven result files. It then
 * fits a circle to each chosen section through Measure and writes the bearing fits for A and B.
 * When both chock sections exist, it builds the axis through their centres and reports tilt,
 * journal C coaxiality, and encoder eccentricity with its angle error. Parameters and file names
 * must be set before CalTol runs, and MDataRecieved is raised at the end of every call that
 * completes, even when no file was chosen.
 */
using AssemblyTolSimu.ApplicationService.FYCSU.ManageCLR.Model;
using AssemblyTolSimu.Model.FYCSU.ManageCLR;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace AssemblyTolSimu.DataService
{
    /// <summary>
    /// 数据服务: 各控件共用的一个实例, 保存参数与测量文件名, 并进行公差计算
    /// </summary>
    public class AchieveService
    {
        /// <summary>
        /// Created once at type initialisation, so every caller edits the same parameters and file
        /// names that CalTol later reads.
        /// </summary>
        public static AchieveService Instance { get; } = new AchieveService();

        /// <summary>
        /// 计算完成, 结果文件已写好
        /// </summary>
        public event Action MDataRecieved;

        /// <summary>
        /// These objects are get-only, so callers change their properties rather than replace them;
        /// Fit reads only dDiaOutter of A and B.
        /// </summary>
        public BearingParaModel BearingParaA { get; } = new BearingParaModel();
        public BearingParaModel BearingParaB { get; } = new BearingParaModel();
        /// <summary>轴颈C处的轴承, 只用到宽度</summary>
        public BearingParaModel BearingParaC { get; } = new BearingParaModel();
        /// <summary>
        /// CalTol reads dDisBearingB_X, dDisBearingC_X, dDisEncoder_X and dEncoder_Dia from here;
        /// dEncoder_Thick is not read in this class.
        /// </summary>
        public StructParaModel StructParaModel { get; } = new StructParaModel();

        /// <summary>轴承座A的测量文件</summary>
        public string strFileNameofBearingchockA { get; set; }
        /// <summary>轴承座B的测量文件</summary>
        public string strFileNameofBearingchockB { get; set; }
        /// <summary>轴颈C的测量文件</summary>
        public string strFileNameofBearingchockC { get; set; }
        /// <summary>编码器码盘的测量文件</summary>
        public string strFileNameofEncoder { get; set; }

        //结果文件, UCTL_Result 按此顺序读取并显示
        const string strResultA = @"d://Result_A.txt";
        const string strResultB = @"d://Result_B.txt";
        const string strResultC = @"d://Result_C.txt";
        const string strResultEncoder = @"d://Result_Encoder.txt";
        const string strBearingA = @"d://BearingA.txt";
        const string strBearingB = @"d://BearingB.txt";
        /// <summary>
        /// Written only when both the A and B sections were measured, since every value in it is
        /// measured against the A-B axis.
        /// </summary>
        const string strCalResult = @"d://calresult.txt";

        /// <summary>
        /// 测量截面拟合所得的圆, mm
        /// </summary>
        private sealed record Section(double Y, double Z, double Dia);

        /// <summary>
        /// 公差计算: 拟合各测量截面, 写结果文件 (GB2312), 最后发出 MDataRecieved
        /// </summary>
        public void CalTol()
        {
            //允许编码
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            // On .NET Core the gb2312 name is only found after the code-pages provider above is
            // registered; without it GetEncoding throws.
            Encoding gb2312 = Encoding.GetEncoding("gb2312");
            //删除上次的结果, 本次未计算的部分不显示旧结果
            Directory.CreateDirectory(Path.GetDirectoryName(strResultA));
            // All seven files are deleted before any is written, so a part with no file leaves
            // nothing behind; File.Delete does not fail when the file is already absent.
            foreach (string file in new[] { strResultA, strResultB, strResultC, strResultEncoder, strBearingA, strBearingB, strCalResult })
                File.Delete(file);
            // Measure returns null for a null or empty file name, and these nulls decide which
            // later outputs are written.
            Section a = Measure(strFileNameofBearingchockA, "轴承座A", strResultA, gb2312);
            Section b = Measure(strFileNameofBearingchockB, "轴承座B", strResultB, gb2312);
            Section c = Measure(strFileNameofBearingchockC, "轴颈C", strResultC, gb2312);
            Section e = Measure(strFileNameofEncoder, "编码器", strResultEncoder, gb2312);
            //轴承外圈与轴承座孔的配合
            if (a != null)
                File.WriteAllText(strBearingA, Fit("A", a, BearingParaA), gb2312);
            if (b != null)
                File.WriteAllText(strBearingB, Fit("B", b, BearingParaB), gb2312);
            // Without either chock centre there is no axis, so no calresult file is written even
            // if C or the encoder was fitted.
            if (a != null && b != null)
            {
                //轴线过A孔中心 (x = 0) 与B孔中心 (x = dDisBearingB_X): P(x) = cA + (cB - cA)·x / dDisBearingB_X
                double dL = StructParaModel.dDisBearingB_X;
                // Gives the Y-Z distance from section s's centre to the axis point at axial
                // position x. For example, with A at (0.1, 0.1), B at (0.4, 0.5) and dL 1000, the
                // axis at x 500 is (0.25, 0.3), so a C centre at (0.25, 0.35) is 0.05 off.
                Func<Section, double, double> offAxis = (s, x) =>
                    Math.Sqrt(Math.Pow(s.Y - a.Y - (b.Y - a.Y) * x / dL, 2) + Math.Pow(s.Z - a.Z - (b.Z - a.Z) * x / dL, 2));
                StringBuilder sb = new StringBuilder();
                Line(sb, "装配结果");
                //offAxis(b, 0) = |cB - cA|
                Line(sb, "轴线倾角: {0:E} rad", Math.Atan(offAxis(b, 0) / dL));
                if (c != null)
                    Line(sb, "轴颈C同轴度: {0:F4} mm", 2 * offAxis(c, StructParaModel.dDisBearingC_X));
                if (e != null)
                {
                    double dDeviation = offAxis(e, StructParaModel.dDisEncoder_X);
                    Line(sb, "编码器偏心距: {0:F4} mm", dDeviation);
                    Line(sb, "编码器角度误差: {0:E} rad", AngleError(dDeviation, StructParaModel.dEncoder_Dia));
                }
                File.WriteAllText(strCalResult, sb.ToString(), gb2312);
            }
            MDataRecieved?.Invoke();
        }

        private static void Line(StringBuilder sb, string format, params object[] args)
        {
            // The invariant culture keeps a decimal point in every number whatever the machine
            // locale, and AppendLine ends each entry with a newline.
            sb.AppendFormat(CultureInfo.InvariantCulture, format, args).AppendLine();
        }

        /// <summary>
        /// 读取一个测量截面, 以最小二乘拟合圆, 写出其结果文件; 未选择文件时返回 null
        /// </summary>
        private static Section Measure(string strFileName, string strPart, string strResult, Encoding encoding)
        {
            // Returns before touching the file system, so an unchosen part costs nothing.
            if (string.IsNullOrEmpty(strFileName))
                return null;
            //每行一个测点: y z (mm), 以空格、制表符或逗号分隔; 不是两个数的行 (表头) 跳过
            List<(double y, double z)> points = new List<(double y, double z)>();
            foreach (string line in File.ReadLines(strFileName))
            {
                // RemoveEmptyEntries makes runs of mixed separators, such as space-tab-space,
                // count as one.
                string[] parts = line.Split(new[] { ' ', '\t', ',' }, StringSplitOptions.RemoveEmptyEntries);
                // Only lines that split into exactly two numbers are kept; headers, blank lines
                // and lines with a third column are skipped.
                if (parts.Length == 2
                    && double.TryParse(parts[0], NumberStyles.Float, CultureInfo.InvariantCulture, out double y)
                    && double.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double z))
                    points.Add((y, z));
            }
            //代数拟合 y² + z² + a·y + b·z + c = 0, 在以测点均值为原点的坐标中求解
            double my = points.Average(p => p.y), mz = points.Average(p => p.z);
            // With coordinates centred on the point mean, the least-squares normal equations
            // reduce to a 2x2 system for a and b, solved below by Cramer's rule, with c =
            // -mean(r). If no line parsed, Average throws on the empty list and CalTol stops
            // before raising its event.
            double syy = 0, szz = 0, syz = 0, syr = 0, szr = 0, sr = 0;
            foreach ((double y, double z) p in points)
            {
                double y = p.y - my, z = p.z - mz, r = y * y + z * z;
                syy += y * y; szz += z * z; syz += y * z; syr += y * r; szr += z * r; sr += r;
            }
            double det = syy * szz - syz * syz;
            double fa = (-syr * szz + szr * syz) / det;
            double fb = (-szr * syy + syr * syz) / det;
            double fc = -sr / points.Count;
            // The centre is (-a/2, -b/2) shifted back by the mean, and the radius is sqrt(a²/4 +
            // b²/4 - c). For points exactly on a circle of radius R about the mean, a = b = 0 and
            // c = -R², so the diameter is 2R.
            Section section = new Section(my - fa / 2, mz - fb / 2, 2 * Math.Sqrt(fa * fa / 4 + fb * fb / 4 - fc));
            //圆度: 测点到圆心距离的最大值减最小值
            double[] distances = points.Select(p => Math.Sqrt(Math.Pow(p.y - section.Y, 2) + Math.Pow(p.z - section.Z, 2))).ToArray();
            StringBuilder sb = new StringBuilder();
            Line(sb, strPart);
            Line(sb, "测量文件: {0}", strFileName);
            Line(sb, "测点数: {0}", points.Count);
            Line(sb, "圆心: ({0:F4}, {1:F4}) mm", section.Y, section.Z);
            Line(sb, "直径: {0:F4} mm", section.Dia);
            // For example, radii alternating 40.005 and 39.995 about a fixed centre give 0.0100.
            Line(sb, "圆度: {0:F4} mm", distances.Max() - distances.Min());
            File.WriteAllText(strResult, sb.ToString(), encoding);
            return section;
        }

        /// <summary>
        /// 轴承外圈与轴承座孔的配合: δ = 孔径 - 外径, δ ≥ 0 为间隙, 否则为过盈
        /// </summary>
        private static string Fit(string strBearing, Section chock, BearingParaModel bearing)
        {
            // For example, a hole of 100.02 against an outer diameter of 100 gives δ 0.02, a
            // clearance; a hole of 99.99 gives -0.01, written as interference 0.0100.
            double delta = chock.Dia - bearing.dDiaOutter;
            StringBuilder sb = new StringBuilder();
            Line(sb, "轴承{0}外圈与轴承座{0}孔配合: {1} {2:F4} mm", strBearing, delta >= 0 ? "间隙" : "过盈", Math.Abs(delta));
            Line(sb, "轴承座孔径: {0:F4} mm", chock.Dia);
            Line(sb, "轴承外径: {0:F4} mm", bearing.dDiaOutter);
            return sb.ToString();
        }

        /// <summary>
        /// 编码器角度误差 (rad), 与 WND_AnglePrediction.Cal 同一公式
        /// </summary>
        private static double AngleError(double dDeviation, double dDia)
        {
            // A = cos(atan(dDeviation / dDia)) lies in (0, 1], so tan B · A ≤ tan B and the result
            // is zero or negative. A zero deviation gives A = 1, B = π/4 and an error of 0.
            double A = Math.Cos(Math.Atan(dDeviation / dDia));
            double B = Math.Asin(Math.Sqrt(A / (A + 1)));
            return Math.Atan(Math.Tan(B) * A) - B;
        }
    }
}
