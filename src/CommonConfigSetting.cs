/*
 * Keeps one user configuration (header bytes, motor configuration, chip parameters) and moves it
 * to and from a file as XML through XmlSerializer. Each public field becomes an element named
 * after the field, and that includes the fields of the nested structs. Renaming or retyping a
 * field therefore changes what existing files load into.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace TelviLix
{
    /// <summary>
    /// 用户配置文件 (.pfd)：方案头 + 电机配置 + 芯片参数
    /// </summary>
    public class CommonConfigSetting
    {
        #region 方案头

        public byte m_byChipType;
        public short m_i16SensorMode;
        public byte m_byCircuitType;
        public byte m_byLogEn;

        #endregion

        /// <summary>
        /// These initializers run before deserialization fills the fields. A file that lacks an
        /// element keeps that part at its default instead of null.
        /// </summary>
        public ParamStructureDef.S_MotorParamCfg m_sMotorParamCfg = new ParamStructureDef.S_MotorParamCfg();
        public ParamClass m_paramClass = new ParamClass();

        /// <summary>
        /// 保存配置文件，返回 0 成功，1 失败
        /// </summary>
        public int SaveConfig(string strFileName)
        {
            try
            {
                // FileMode.Create empties an existing file before the XML is written.
                using (FileStream fs = new FileStream(strFileName, FileMode.Create))
                {
                    new XmlSerializer(typeof(CommonConfigSetting)).Serialize(fs, this);
                }
                return 0;
            }
            catch (Exception)
            {
                return 1;
            }
        }

        /// <summary>
        /// 读取配置文件，文件不存在或已损坏时返回 null
        /// </summary>
        public static CommonConfigSetting LoadConfig(string strFileName)
        {
            try
            {
                using (FileStream fs = new FileStream(strFileName, FileMode.Open, FileAccess.Read))
                {
                    return (CommonConfigSetting)new XmlSerializer(typeof(CommonConfigSetting)).Deserialize(fs);
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
