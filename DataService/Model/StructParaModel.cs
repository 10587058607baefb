namespace AssemblyTolSimu.ApplicationService.FYCSU.ManageCLR.Model
{
    /// <summary>
    /// 结构参数, 单位 mm; 轴向位置 X 自轴承座A的测量截面算起
    /// </summary>
    public class StructParaModel
    {
        /// <summary>轴承座B的轴向位置</summary>
        public double dDisBearingB_X { get; set; }
        /// <summary>轴颈C的轴向位置</summary>
        public double dDisBearingC_X { get; set; }
        /// <summary>编码器码盘的轴向位置</summary>
        public double dDisEncoder_X { get; set; }
        /// <summary>码盘厚度</summary>
        public double dEncoder_Thick { get; set; }
        /// <summary>码盘直径</summary>
        public double dEncoder_Dia { get; set; }
    }
}
