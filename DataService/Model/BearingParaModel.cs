namespace AssemblyTolSimu.Model.FYCSU.ManageCLR
{
    /// <summary>
    /// 轴承参数, 长度单位 mm; 界面中 mu、u、M 对应 WC、YX、XB
    /// </summary>
    public class BearingParaModel
    {
        /// <summary>宽度</summary>
        public double dWidth { get; set; }
        /// <summary>内径</summary>
        public double dDiaInner { get; set; }
        /// <summary>外径, 与轴承座孔配合</summary>
        public double dDiaOutter { get; set; }
        /// <summary>滚子直径</summary>
        public double dDiaRoller { get; set; }
        public double dDiaRollawayNest { get; set; }
        /// <summary>滚子数</summary>
        public int iCntRoller { get; set; }
        public double mu { get; set; }
        public double u { get; set; }
        public double M { get; set; }
    }
}
