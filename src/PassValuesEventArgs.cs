/*
 * Event arguments that pass either a special register configuration or a name, place and age to an
 * event's handlers. Each constructor fills only its own fields, so the others keep their defaults
 * until set through the properties.
 */
using System;

namespace TelviLix
{
    /// <summary>
    /// 自定义事件传值
    /// </summary>
    public class PassValuesEventArgs : EventArgs
    {
        #region 事件请求参数

        private string _name;
        private string _place;
        private int _age;
        /// <summary>
        /// Set by the configuration constructor or SpecialParamCfg; the other two constructors
        /// leave it at its default value.
        /// </summary>
        private ParamStructureDef.S_SpecialRegCfg m_sPassSpecialRegCfg;

        #endregion

        /// <summary>
        /// 自定义带参数的事件
        /// </summary>
        public PassValuesEventArgs()
        {
        }

        /// <summary>
        /// 自定义带参数的事件
        /// </summary>
        public PassValuesEventArgs(ParamStructureDef.S_SpecialRegCfg sSpecialRegCfg)
        {
            m_sPassSpecialRegCfg = sSpecialRegCfg;
        }

        /// <summary>
        /// 自定义带参数的事件
        /// </summary>
        public PassValuesEventArgs(string refName, string refPlace, int refAge)
        {
            // Only these three are set here; SpecialParamCfg stays at its default.
            _name = refName;
            _place = refPlace;
            _age = refAge;
        }

        public ParamStructureDef.S_SpecialRegCfg SpecialParamCfg
        {
            get { return m_sPassSpecialRegCfg; }
            set { m_sPassSpecialRegCfg = value; }
        }


        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string Place
        {
            get { return _place; }
            set { _place = value; }
        }

        public int Age
        {
            get { return _age; }
            set { _age = value; }
        }
    }
}
