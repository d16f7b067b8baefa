/*
 * Holds ten byte chip parameters as public fields, each stored by XmlSerializer under its field
 * name inside the configuration file.
 */
namespace TelviLix
{
    /// <summary>
    /// 芯片参数（保存于 .pfd 文件）
    /// </summary>
    public class ParamClass
    {
        public byte FgMod;
        public byte FgPu;
        public byte ThecompMd;
        public byte OtpDis;
        public byte VspDivSel;
        public byte UvloSel;
        public byte LipHysPd;
        public byte LcpHys;
        public byte ChargeSel;
        public byte LcpDa;
    }
}
