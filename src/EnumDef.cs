namespace TelviLix
{
    /// <summary>
    /// 芯片型号（m_byChipType）
    /// </summary>
    public enum CircuitType
    {
        eCT_FT8161Q = 1,
        eCT_Fs9336A = 2,
    }

    /// <summary>
    /// 方案类型（m_byChipType）：A = FT8161，B = FT8161N，C = FS9336
    /// </summary>
    public enum EnumFunType
    {
        FunTypeA = 0,
        FunTypeB = 1,
        FunTypeC = 2,
    }

    /// <summary>
    /// 方案B的电路类型（m_byCircuitType）
    /// </summary>
    public enum EnumFunTypeBCurcui
    {
        FunTypeBSvWUVW = 0,
        FunTypeBSvN = 1,
    }

    /// <summary>
    /// 调速方式
    /// </summary>
    public enum CurveCtrlIDDef
    {
        FUN_USER_CFG_SPD_CTRL_CUR = 1,
        FUN_USER_CFG_SPD_CTRL_SPD = 2,
        FUN_USER_CFG_SPD_CTRL_PWR = 3,
    }

    /// <summary>
    /// 电机控制方式（m_i16SensorMode）
    /// </summary>
    public enum enMotoTypeSel
    {
        sen_bldc = 0,
        sen_hall = 1,
        sen_foc = 2,
    }

    /// <summary>
    /// 芯片类型（m_byChipType）
    /// </summary>
    public enum enChipTypeSel
    {
        sen_FT8161 = 1,
    }
}
