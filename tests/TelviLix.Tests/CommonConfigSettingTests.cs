/*
 * Checks the file round trip of CommonConfigSetting. One test fills every field by reflection with
 * non-zero values, then saves, reloads and compares field by field under a comma-decimal culture.
 * The other test checks that a missing file, truncated XML and an absent folder give null or 1
 * instead of throwing.
 */
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using TelviLix;
using Xunit;

public class CommonConfigSettingTests
{
    [Fact]
    public void SaveConfig_ThenLoadConfig_GivesBackEveryField()
    {
        CultureInfo oldCulture = Thread.CurrentThread.CurrentCulture;
        // de-DE writes a comma as decimal separator, so floats and doubles surviving the trip show
        // the file format ignores the current culture.
        Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
        string strFile = Path.GetTempFileName();
        try
        {
            CommonConfigSetting cfg = new CommonConfigSetting { m_byChipType = 2, m_i16SensorMode = 1, m_byCircuitType = 3, m_byLogEn = 1 };
            int n = 0;
            foreach (FieldInfo fi in cfg.m_paramClass.GetType().GetFields())
                fi.SetValue(cfg.m_paramClass, Convert.ChangeType(++n, fi.FieldType));
            foreach (FieldInfo fs in typeof(ParamStructureDef.S_MotorParamCfg).GetFields())
            {
                // GetValue returns a boxed copy of the struct; SetValue on that box changes only
                // the copy, which is why the box is written back below.
                object sub = fs.GetValue(cfg.m_sMotorParamCfg);
                foreach (FieldInfo fi in fs.FieldType.GetFields())
                    fi.SetValue(sub, Convert.ChangeType(++n % 200 + (fi.FieldType == typeof(float) || fi.FieldType == typeof(double) ? 0.1 : 1), fi.FieldType));
                fs.SetValue(cfg.m_sMotorParamCfg, sub);
            }

            Assert.Equal(0, cfg.SaveConfig(strFile));
            CommonConfigSetting loaded = CommonConfigSetting.LoadConfig(strFile);

            Assert.NotNull(loaded);
            Assert.Equal((2, 1, 3, 1), (loaded.m_byChipType, loaded.m_i16SensorMode, loaded.m_byCircuitType, loaded.m_byLogEn));
            foreach (FieldInfo fi in typeof(ParamClass).GetFields())
                Assert.Equal(fi.GetValue(cfg.m_paramClass), fi.GetValue(loaded.m_paramClass));
            foreach (FieldInfo fs in typeof(ParamStructureDef.S_MotorParamCfg).GetFields())
            {
                // Differing from a default instance proves each part was actually filled, so the
                // equality below cannot pass on zeros alone.
                Assert.NotEqual(Activator.CreateInstance(fs.FieldType), fs.GetValue(cfg.m_sMotorParamCfg));
                Assert.Equal(fs.GetValue(cfg.m_sMotorParamCfg), fs.GetValue(loaded.m_sMotorParamCfg));
            }
        }
        finally
        {
            Thread.CurrentThread.CurrentCulture = oldCulture;
            File.Delete(strFile);
        }
    }

    [Fact]
    public void LoadConfig_MissingOrDamagedFile_ReturnsNull_AndSaveToMissingFolderFails()
    {
        string strDir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        string strFile = Path.GetTempFileName();
        try
        {
            File.WriteAllText(strFile, "<CommonConfigSetting><m_byChipType>x");

            Assert.Null(CommonConfigSetting.LoadConfig(Path.Combine(strDir, "none.pfd")));
            Assert.Null(CommonConfigSetting.LoadConfig(strFile));
            // strDir is never created, so opening the file for writing throws and SaveConfig
            // reports 1.
            Assert.Equal(1, new CommonConfigSetting().SaveConfig(Path.Combine(strDir, "cfg.pfd")));
        }
        finally
        {
            File.Delete(strFile);
        }
    }
}
