using AssemblyTolSimu.ApplicationService.FYCSU.ManageCLR.Model;
using AssemblyTolSimu.Model.FYCSU.ManageCLR;
using System;

namespace AssemblyTolSimu.DataService
{
    /// <summary>
    /// 数据服务: 各控件共用的一个实例, 保存参数与测量文件名, 并进行公差计算
    /// </summary>
    public class AchieveService
    {
        public static AchieveService Instance { get; } = new AchieveService();

        /// <summary>
        /// 计算完成, 结果文件已写好
        /// </summary>
        public event Action MDataRecieved;

        public BearingParaModel BearingParaA { get; } = new BearingParaModel();
        public BearingParaModel BearingParaB { get; } = new BearingParaModel();
        /// <summary>轴颈C处的轴承, 只用到宽度</summary>
        public BearingParaModel BearingParaC { get; } = new BearingParaModel();
        public StructParaModel StructParaModel { get; } = new StructParaModel();

        /// <summary>轴承座A的测量文件</summary>
        public string strFileNameofBearingchockA { get; set; }
        /// <summary>轴承座B的测量文件</summary>
        public string strFileNameofBearingchockB { get; set; }
        /// <summary>轴颈C的测量文件</summary>
        public string strFileNameofBearingchockC { get; set; }
        /// <summary>编码器码盘的测量文件</summary>
        public string strFileNameofEncoder { get; set; }

        /// <summary>
        /// 公差计算
        /// </summary>
        public void CalTol()
        {
        }
    }
}
