// Stand-in for the USB debugger DLL, with one simulated debugger and one simulated chip. The
// debugger keeps its own settings (0x36 = target I2C address) and the chip its registers, both in
// memory. One lock guards that state, because the polling worker and the UI thread call in at the
// same time.
using System;
using System.Text;
using System.Threading;

namespace TelviLix
{
    public static class DllDebuggerAPI
    {
        public const int USB_GPLB32_PREREG_MAX_NUM = 384;

        /// <summary>
        /// The polling worker reads the status only while this is above 0; MainWindow's
        /// SurspendReadThread / RestoreReadThread switch it.
        /// </summary>
        public static volatile int _sTotalStepCnt = 1;

        public delegate void StatusCallback(int i32Status);

        public struct S_PreReg
        {
            public byte byRegisterNum;
            public uint[] adwRegAdd;
            public uint[] adwRegVal;
        }

        public struct S_ByteArrayDef
        {
            public byte[] byStatusBuf;
        }

        public struct S_DevMapInfo
        {
            public ushort wHubIndex;
            public ushort wPortIndex;
            public char[] tszDevSN;
        }

        private const string DEV_SERIAL = "USB Debugger 1";
        private const ushort DEV_HUB_INDEX = 1;
        private const ushort DEV_PORT_INDEX = 1;
        private const byte DBG_TARGET_ADDR_REG = 0x36;
        private const byte CHIP_TYPE_REG = 0x01;
        private const byte CHIP_ID_REG = 0x88;
        private const int STATUS_BLOCK_LEN = 64;
        private const int STATUS_READ_MS = 5;

        private static readonly object s_objLock = new object();
        private static readonly byte[] s_abyDbgReg = new byte[256];
        private static readonly byte[] s_abyChipReg = new byte[256];
        // The chip's e-fuse store, reached under op type (0x28, 0x05) at addresses other than 0.
        private static readonly byte[] s_abyEfuse = new byte[256];
        private static int s_i32DevCount;
        private static bool s_bSelected;
        private static byte s_byOptType1, s_byOptType2;
        private static ushort s_wTheta;

        static DllDebuggerAPI()
        {
            // Power-on: chip type 1, driver config 0x78, ID register = I2C address 0x38 << 1 with
            // the UVLO-disable bit 0; the debugger targets that address.
            s_abyChipReg[CHIP_TYPE_REG] = 0x01;
            s_abyChipReg[0x86] = 0x78;
            s_abyChipReg[CHIP_ID_REG] = 0x38 << 1;
            s_abyDbgReg[DBG_TARGET_ADDR_REG] = 0x38;
        }

        /// <summary>
        /// Sets up the selected debugger; the stand-in reads no files and never calls back.
        /// </summary>
        public static bool DLL_GPL32DownloaderInitialize(string strIniFile, string strConfigFile, StatusCallback pfnStatusCallback)
        {
            lock (s_objLock) return s_bSelected;
        }

        public static bool DLL_GPL32DownloaderEnumerateDevices()
        {
            lock (s_objLock) s_i32DevCount = 1;
            return true;
        }

        public static int DLL_GPL32DownloaderGetDeviceCount()
        {
            lock (s_objLock) return s_i32DevCount;
        }

        /// <summary>
        /// Leaves the builder empty and returns 1 for an index past the enumerated count.
        /// </summary>
        public static int DLL_GPL32DownloaderGetDeviceSerial(int i32Index, StringBuilder sbSerial)
        {
            sbSerial.Clear();
            lock (s_objLock)
            {
                if (i32Index < 0 || i32Index >= s_i32DevCount) return 1;
            }
            sbSerial.Append(DEV_SERIAL);
            return 0;
        }

        public static bool DLL_GPDwnLibGetUSBPortInfoByIdx(int i32Index, ref S_DevMapInfo sDevMapInfo)
        {
            lock (s_objLock)
            {
                if (i32Index < 0 || i32Index >= s_i32DevCount) return false;
            }
            sDevMapInfo.wHubIndex = DEV_HUB_INDEX;
            sDevMapInfo.wPortIndex = DEV_PORT_INDEX;
            sDevMapInfo.tszDevSN = DEV_SERIAL.ToCharArray();
            return true;
        }

        public static bool DLL_GPL32DownloaderSelectDevice(string strSerial)
        {
            lock (s_objLock)
            {
                s_bSelected = s_i32DevCount > 0 && strSerial == DEV_SERIAL;
                return s_bSelected;
            }
        }

        public static bool DLL_GPL32DownloadPlugOutDevice(ushort wHubIndex, ushort wPortIndex, string strSerial)
        {
            lock (s_objLock)
            {
                if (wHubIndex != DEV_HUB_INDEX || wPortIndex != DEV_PORT_INDEX || strSerial != DEV_SERIAL) return false;
                s_bSelected = false;
                return true;
            }
        }

        /// <summary>
        /// Keeps the pair for the following transfers; only (0x28, 0x05) changes what a write does.
        /// </summary>
        public static bool DLL_GPLB32SetOptType(byte byOptType1, byte byOptType2)
        {
            lock (s_objLock)
            {
                if (!s_bSelected) return false;
                s_byOptType1 = byOptType1;
                s_byOptType2 = byOptType2;
                return true;
            }
        }

        /// <summary>
        /// Commands: 0 reads adwRegVal[i] from chip register adwRegAdd[i], 1 writes them, 7 writes
        /// them without waiting for an answer (register 0: 1 = soft reset, 0 = working), 4 writes
        /// the debugger's settings, 3 reports the link: adwRegVal[1] = 0 in makes the debugger scan
        /// and target the chip; out, adwRegVal[0] = target address and adwRegVal[1] = 1 when no chip
        /// answers there. Returns 0 = OK, 1 = no device, no answer or unknown command.
        /// </summary>
        public static int DLL_FT8215CmdPassThrough(byte byCmd, ref S_PreReg sPreReg)
        {
            lock (s_objLock)
            {
                if (!s_bSelected) return 1;
                int i32Num = Math.Min(sPreReg.byRegisterNum, sPreReg.adwRegAdd.Length);
                switch (byCmd)
                {
                    case 0x00:
                        if (!ChipAnswers()) return 1;
                        byte[] abyMem = (s_byOptType1 == 0x28 && s_byOptType2 == 0x05) ? s_abyEfuse : s_abyChipReg;
                        for (int i = 0; i < i32Num; i++) sPreReg.adwRegVal[i] = abyMem[(byte)sPreReg.adwRegAdd[i]];
                        return 0;
                    case 0x01:
                        if (!ChipAnswers()) return 1;
                        WriteChipReg(sPreReg, i32Num);
                        return 0;
                    case 0x07:
                        if (ChipAnswers()) WriteChipReg(sPreReg, i32Num);
                        return 0;
                    case 0x03:
                        if (sPreReg.adwRegVal[1] == 0) s_abyDbgReg[DBG_TARGET_ADDR_REG] = (byte)(s_abyChipReg[CHIP_ID_REG] >> 1);
                        sPreReg.adwRegVal[0] = s_abyDbgReg[DBG_TARGET_ADDR_REG];
                        sPreReg.adwRegVal[1] = ChipAnswers() ? 0u : 1u;
                        return 0;
                    case 0x04:
                        for (int i = 0; i < i32Num; i++) s_abyDbgReg[(byte)sPreReg.adwRegAdd[i]] = (byte)sPreReg.adwRegVal[i];
                        return 0;
                    default:
                        return 1;
                }
            }
        }

        /// <summary>
        /// The debugger's generic pass-through reaches the same chip.
        /// </summary>
        public static int DLL_GPLB32CmdPassThrough(byte byCmd, ref S_PreReg sPreReg)
        {
            return DLL_FT8215CmdPassThrough(byCmd, ref sPreReg);
        }

        /// <summary>
        /// Reads the chip's status: 2 bytes give the speed-control word (registers 2, 3); otherwise
        /// the 64-byte block: [0] motor status (4 RUN while the word is non-zero and register 0 is
        /// 0, else 0 IDLE), [1] and [48] fault codes (none), [2..3] theta, advanced by the word on
        /// every read while running, [4..5] running speed = the word. i32Param is not used.
        /// </summary>
        public static int DLL_GPLB32DownloaderGetNandID(string strDevName, uint uiStatusBufLen, ref S_ByteArrayDef sStatusBuf, int i32Param)
        {
            Thread.Sleep(STATUS_READ_MS);
            lock (s_objLock)
            {
                if (!s_bSelected || strDevName != DEV_SERIAL || !ChipAnswers()) return 1;
                byte[] abyBlock = new byte[STATUS_BLOCK_LEN];
                if (uiStatusBufLen == 2)
                {
                    abyBlock[0] = s_abyChipReg[2];
                    abyBlock[1] = s_abyChipReg[3];
                }
                else
                {
                    ushort wSpdCtrl = (ushort)((s_abyChipReg[2] << 8) | s_abyChipReg[3]);
                    if (s_abyChipReg[0] == 0 && wSpdCtrl != 0)
                    {
                        s_wTheta += wSpdCtrl;
                        abyBlock[0] = 0x04;
                        abyBlock[4] = s_abyChipReg[2];
                        abyBlock[5] = s_abyChipReg[3];
                    }
                    abyBlock[2] = (byte)(s_wTheta >> 8);
                    abyBlock[3] = (byte)s_wTheta;
                }
                int i32Len = (int)Math.Min(Math.Min(uiStatusBufLen, STATUS_BLOCK_LEN), (uint)sStatusBuf.byStatusBuf.Length);
                Array.Copy(abyBlock, sStatusBuf.byStatusBuf, i32Len);
                return 0;
            }
        }

        // The chip answers at its ID register's address (bits 7..1).
        private static bool ChipAnswers()
        {
            return (s_abyChipReg[CHIP_ID_REG] >> 1) == s_abyDbgReg[DBG_TARGET_ADDR_REG];
        }

        // The chip type register is read-only. Under op type (0x28, 0x05) address 0 takes e-fuse
        // commands (0x6E erases the e-fuse store); other addresses are e-fuse bytes.
        private static void WriteChipReg(S_PreReg sPreReg, int i32Num)
        {
            for (int i = 0; i < i32Num; i++)
            {
                byte byAdd = (byte)sPreReg.adwRegAdd[i];
                byte byVal = (byte)sPreReg.adwRegVal[i];
                if (s_byOptType1 == 0x28 && s_byOptType2 == 0x05 && byAdd == 0x00)
                {
                    if (byVal == 0x6E) Array.Clear(s_abyEfuse, 0, s_abyEfuse.Length);
                }
                else if (s_byOptType1 == 0x28 && s_byOptType2 == 0x05)
                {
                    s_abyEfuse[byAdd] = byVal;
                }
                else if (byAdd != CHIP_TYPE_REG)
                {
                    s_abyChipReg[byAdd] = byVal;
                }
            }
        }
    }
}
