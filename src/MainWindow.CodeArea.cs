/*
 * Builds and loads a chip configuration image, and keeps the window's motor settings in step with
 * its controls. Generate turns sPreReg register values into a 1024-entry array that holds one bit
 * per byte. It adds a CRC and per-word check bits, appends a 256-byte info block and saves the
 * file, then starts Downloadtimer, whose tick may pass the image to the write handler. Open checks
 * such a file and installs it instead; both paths share m_byWEfuseBitArr, m_strWriteBinFile and
 * m_byWriteBufSrcMode. Most other handlers copy a control's value into m_sMotorParamCfg and
 * refresh dependent labels and the curve; the rest set up the downloader DLL, log test faults and
 * rescan devices.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Media;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Interop;
using System.Windows.Threading;
using Microsoft.Win32;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace TelviLix
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>

    public partial class MainWindow : Window
    {
        #region CodeArea

        /// <summary>
        /// Steps run in a fixed order: build registers, copy bytes and take a first CRC, lay the
        /// bits out, store that CRC, add ECC, take a second CRC over the finished bits, append the
        /// info block, write the file, show the address, then start the timer. Any early return
        /// leaves m_byWriteBufSrcMode at 0 and Downloadtimer not started by this call.
        /// </summary>
        private void btn_Generate_Click(object sender, RoutedEventArgs e)
        {
            // A fresh 1024-entry array replaces any 1280-byte image that Open installed;
            // AddDisplayInfoForOffline later grows this one to 1280 entries too.
            m_byWEfuseBitArr = new byte[1024];
            // The old image is gone; Write and Verify wait until this one is complete.
            m_byWriteBufSrcMode = 0;

            // The stamp has the form yyyyMMdd_HHmmss, so two runs within the same second produce
            // the same name and the second write replaces the first file.
            string strTime = string.Format("{0:yyyyMMdd_HHmmss}", DateTime.Now);
            {
                // m_isInCommand picks the folder: UserConfigFile when false, a nested GenerateBIN
                // folder when true.
                if (!m_isInCommand)
                {
                    m_strWriteBinFile = Environment.CurrentDirectory + @"\UserConfigFile\FT8161T_" + strTime + ".bin";
                }
                else
                {
                    string sConfigBPath = Environment.CurrentDirectory + @"\GenerateBIN";
                    // Traced: the first pass creates GenerateBIN if needed and appends \FT8161T;
                    // the second pass creates GenerateBIN\FT8161T as a folder and appends \FT8161T
                    // again. The file therefore becomes GenerateBIN\FT8161T\FT8161T_<stamp>.bin.
                    for (int i = 0; i < 2; i++)
                    {
                        if (!Directory.Exists(sConfigBPath))
                        {
                            Directory.CreateDirectory(sConfigBPath);
                        }
                        sConfigBPath = sConfigBPath + @"\FT8161T";
                    }

                    m_strWriteBinFile = sConfigBPath + "_" + strTime + ".bin";
                }
            }
            // The path is shown before anything is built, so it stays in the box even when a later
            // step fails.
            textBox_CodeFile.Text = m_strWriteBinFile;

            byte byLoadMode = 0;
            Int32 iRetValue = 0;
            Array.Clear(m_byWEfuseBitArr, 0, m_byWEfuseBitArr.Length);
            // CreateDebugOrDwnFile fills sPreReg; any nonzero result aborts before the bit image
            // is touched.
            iRetValue = CreateDebugOrDwnFile(byLoadMode);
            if (iRetValue != 0)
            {
                MessageBox.Show("create bin file failed..");
                return;
            }

            // The CRC below reads 66 entries, so the 12 entries after the 54 copied bytes are the
            // zeros written here.
            for (int i = 0; i < m_byEfuseArr.Length; i++)
            {
                m_byEfuseArr[i] = 0;
            }

            byte byEfuseByteTotalCnt = 54;
            for (int i = 0; i < byEfuseByteTotalCnt; i++)
            {
                // Register values are read from index 3 onward, the same offset
                // ConvertRegByte2MtpBitBuf uses, so byte i here is the data that lands in 22-bit
                // word i / 2.
                m_byEfuseArr[i] = (byte)sPreReg.adwRegVal[3 + i];
            }

            UInt16 wCalCrc = 0;
            UInt16 wCrcIni = CRC_SEED;
            // This first CRC covers the register bytes, not the bit layout, and is stored as data
            // inside the image below.
            wCalCrc = crc16(m_byEfuseArr, 0, byEfuseByteTotalCnt + 12, wCrcIni);

            // Nothing in Generate writes entries 0..127, so they stay as the zeros of the new
            // array.
            byte byMtpBitBase = 1 * 128; //!!! MtpBitArr Base Address
            ConvertRegByte2MtpBitBuf(byEfuseByteTotalCnt, sPreReg);
            for (int i = 0; i < 16; i++)
            {
                // 726 is 22 × 33, so these 16 CRC bits fill the data part of word 33, entries
                // 854..869, LSB first, in the same layout used for register bytes. The 54 bytes
                // fill only words 0..26, so words 27..32 keep all-zero data.
                m_byWEfuseBitArr[byMtpBitBase + 726 + i] = (byte)((wCalCrc >> i) & 0x1);
            }

            // 726 + 6 + 16 = 748 = 34 × 22, so calcECC covers words 0..33, including the word that
            // holds the CRC.
            UInt16 wBitCntConsiderEcc = (726 + 6 + 16);
            calcECC(m_byWEfuseBitArr, wBitCntConsiderEcc);
            UInt16 wCalCrc1 = 0;
            // The second CRC runs over entries 128..875 after ECC is added, so it covers check
            // bits too. Open computes the same CRC, so both screens show a comparable value for
            // the same image.
            wCalCrc1 = crc16(m_byWEfuseBitArr, byMtpBitBase, wBitCntConsiderEcc, wCrcIni);
            wCalCrc = wCalCrc1;
            string CurSrcCrc = string.Format("0x{0:X4}", wCalCrc);
            string sTmp = textBox_CodeFile.Text;
            if (sTmp.Length > 0) label_SrcCrc.Content = CurSrcCrc;
            // Must come after both CRCs: it copies the last two entries of the array, and through
            // ref it replaces the field with a new 1280-entry array.
            AddDisplayInfoForOffline(ref m_byWEfuseBitArr);
            bool bBinFile = true;
            string strBinFilePath = m_strWriteBinFile;
            iRetValue = WriteEfuse2Bin(bBinFile, m_byWEfuseBitArr, strBinFilePath);
            if (iRetValue != 0)
            {
                return;
            }

            byte byAddrIndex = byMtpBitBase;
            // The address takes entries 129..135 as bits 1..7 of a byte; entry 128 is left out,
            // and the later >> 1 yields a 7-bit value. Example: entries 129 and 130 set give 2 + 4
            // = 6, shown as 0x03.
            byte sCurSlaveAddr = (byte)((m_byWEfuseBitArr[byAddrIndex + 7] << 7) + (m_byWEfuseBitArr[byAddrIndex + 6] << 6) + (m_byWEfuseBitArr[byAddrIndex + 5] << 5)
                + (m_byWEfuseBitArr[byAddrIndex + 4] << 4) + (m_byWEfuseBitArr[byAddrIndex + 3] << 3) + (m_byWEfuseBitArr[byAddrIndex + 2] << 2) + (m_byWEfuseBitArr[byAddrIndex + 1] << 1));
            CurSrcCrc = string.Format("0x{0:X2}", sCurSlaveAddr >> 1);
            label_Bin_I2CAddr.Content = CurSrcCrc;
            // The timer is only reached after the file was written, so a failed write never leads
            // to an automatic write to the chip.
            Downloadtimer.Start();
            //Write
            m_byWriteBufSrcMode = 1;
            if (checkBox_SimulateComm.IsChecked == true)
            {
                // With simulated communication checked, the image is also logged to a text file.
                LogWriteDataToTxt();
            }
        }

        /// <summary>
        /// Builds a 256-byte block. Bytes 0..11 hold fixed characters and zeros, 12..29 are zeros,
        /// 30..31 copy the buffer's last two entries, 32..45 hold the time digits and 46..249 are
        /// random. Bytes 250..253 are fixed, and 254..255 hold a CRC of 0..253, low byte first.
        /// Each byte is then nibble-swapped and the block is appended.
        /// </summary>
        private void AddDisplayInfoForOffline(ref byte[] buffer)
        {
            // A new array is needed because arrays cannot grow; the ref parameter lets the
            // caller's field point at the longer copy.
            byte[] BufTmp = new byte[buffer.Length + 256];
            byte[] tmp = new byte[256];
            Array.Copy(buffer, BufTmp, buffer.Length);

            tmp[0] = 0x46;//'F'
            tmp[1] = 0x54;//'T'
            tmp[2] = 0x4C;//'L'
            tmp[3] = 0x58;//'X'
            tmp[4] = 0x38;//'8'
            tmp[5] = 0x31;//'1'
            tmp[6] = 0x30;//'0'
            tmp[7] = 0x31;//'1'
            string otherinfo = string.Empty;
            tmp[8] = 0x30;//'0'
            tmp[9] = 0x30;//'0'
            tmp[10] = 0x30;//'0'
            tmp[11] = 0x00;
            // otherinfo is empty, so this loop copies nothing and the next loop zeroes 12..29.
            for (int i = 0; i < otherinfo.Length; i++)
            {
                tmp[12 + i] = (byte)otherinfo.ToCharArray()[i];
            }

            for (int i = 12 + otherinfo.Length; i < 30; i++)
            {
                tmp[i] = 0x00;
            }

            // For Generate's 1024-entry image these are entries 1022 and 1023.
            tmp[30] = buffer[buffer.Length - 2];
            tmp[31] = buffer[buffer.Length - 1];

            //Security Code Input
            //SCD(Secuity Code Data) 
            string strTimeNow = DateTime.Now.ToString("u").Replace(" ", "").Replace("-", "").Replace(":", "");
            // ToString("u") has the form yyyy-MM-dd HH:mm:ssZ. Removing the space, dashes and
            // colons leaves 14 digits plus Z, and the regex removes the Z, so the digits fill
            // bytes 32..45.
            strTimeNow = System.Text.RegularExpressions.Regex.Replace(strTimeNow, "[a-z]", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            char[] strTime = strTimeNow.ToCharArray();
            for (int i = 0; i < strTimeNow.Length; i++)
            {
                tmp[32 + i] = (byte)strTime[i];
            }
            // Each pass seeds a new Random from a fresh Guid and takes one byte from it; this
            // covers the 204 bytes 46..249.
            for (int i = 32 + strTimeNow.Length; i < 250; i++)
            {
                byte[] guidArray = Guid.NewGuid().ToByteArray(); //Guid will generate random number
                int seed = BitConverter.ToInt32(guidArray, 0);
                Random random = new Random(seed);
                var number = random.Next(0, 256);
                tmp[i] = (byte)number;
            }


            //Parameter
            tmp[250] = 0x64;//'d'
            tmp[251] = 0x54;//'T'
            tmp[252] = 0x54;//'T'
            tmp[253] = 0x4B;//'K'

            UInt16 cltCrcValue = 0;
            // The CRC is taken before the nibble swap below, so a reader must swap the bytes back
            // before checking it, as Open does.
            cltCrcValue = crc16(tmp, 0, 254, CRC_SEED);
            tmp[254] = (byte)(cltCrcValue & 0xFF);
            tmp[255] = (byte)((cltCrcValue & 0xFF00) >> 8);

            // Traced for 0x46: temp = 0x46 + 0x4600 = 0x4646; shifting right by 8 - 4 = 4 gives
            // 0x0464, whose low byte is 0x64. Each byte's two nibbles are exchanged, and a second
            // swap restores the byte.
            uint rotateBits = 4;
            uint sizeInBits = 8;
            for (int i = 0; i < tmp.Length; i++)
            {
                ushort temp = tmp[i];
                temp += (ushort)(temp << (int)sizeInBits);
                tmp[i] = (byte)(temp >> (int)(sizeInBits - rotateBits % sizeInBits));
            }
            // The block goes directly after the original entries, at index 1024 for Generate's
            // image.
            Array.Copy(tmp, 0, BufTmp, buffer.Length, tmp.Length);
            buffer = BufTmp;
        }

        /// <summary>
        /// Builds the register list in sPreReg (0 = done). The load mode makes no difference here.
        /// </summary>
        private Int32 CreateDebugOrDwnFile(byte byLoadMode)
        {
            return InitParamBeforeDebug();
        }

        /// <summary>
        /// CRC-16 with POLY16, MSB first, over byBuf[byOffset .. byOffset + iCount - 1].
        /// </summary>
        private UInt16 crc16(byte[] byBuf, byte byOffset, int iCount, UInt16 wSeed)
        {
            // byOffset is a byte, so start offsets above 255 cannot be passed. On the bit image,
            // each entry is 0 or 1 and is folded in as a whole byte.
            UInt16 wCrc = wSeed;
            for (int i = byOffset; i < byOffset + iCount; i++)
            {
                wCrc ^= (UInt16)(byBuf[i] << 8);
                for (int j = 0; j < 8; j++)
                {
                    wCrc = ((wCrc & 0x8000) != 0) ? (UInt16)((wCrc << 1) ^ POLY16) : (UInt16)(wCrc << 1);
                }
            }
            return wCrc;
        }

        /// <summary>
        /// The MTP region from bit 128 is made of 22-bit words: 16 data bits, LSB first, then 6 ECC
        /// bits. Register bytes 2w and 2w+1 (from register index 3) fill word w.
        /// </summary>
        private void ConvertRegByte2MtpBitBuf(byte byByteCnt, DllDebuggerAPI.S_PreReg sReg)
        {
            // byByteCnt bytes are spread over byByteCnt / 2 words; for an odd count, the last word
            // gets only its low eight data bits.
            for (int j = 0; j < byByteCnt; j++)
            {
                byte byVal = (byte)sReg.adwRegVal[3 + j];
                for (int k = 0; k < 8; k++)
                {
                    // 22 * (j / 2) finds the word, and 8 * (j % 2) picks its low or high data
                    // byte. Example: j = 53 gives word 26, so bits 0..7 land at entries 128 + 572
                    // + 8 + k = 708..715.
                    m_byWEfuseBitArr[128 + 22 * (j / 2) + 8 * (j % 2) + k] = (byte)((byVal >> k) & 0x1);
                }
            }
        }

        /// <summary>
        /// Extended Hamming (22,16) for each 22-bit word from bit 128: the 16 data bits take the
        /// positions 3..21 that are not powers of two, bits 16..20 get the 5 Hamming parities and
        /// bit 21 the overall parity.
        /// </summary>
        private void calcECC(byte[] byBitArr, UInt16 wBitCnt)
        {
            // The word count uses integer division: 748 bits give 34 words, and any remainder is
            // ignored.
            for (int w = 0; w < wBitCnt / 22; w++)
            {
                int iBase = 128 + 22 * w;
                byte[] byEcc = new byte[6];
                // The walk skips powers of two, so the 16 data bits take positions 3, 5, 6, 7,
                // 9..15 and 17..21 in that order.
                int iPos = 2;
                for (int k = 0; k < 16; k++)
                {
                    do
                    {
                        iPos++;
                    } while ((iPos & (iPos - 1)) == 0);
                    for (int j = 0; j < 5; j++)
                    {
                        // Example: data bit 0 sits at position 3 (binary 00011), so it feeds
                        // parities 0 and 1 as well as the overall parity.
                        if (((iPos >> j) & 0x1) != 0) byEcc[j] ^= byBitArr[iBase + k];
                    }
                    byEcc[5] ^= byBitArr[iBase + k];
                }
                // Folding the five Hamming bits into the overall parity makes it cover all 21
                // other bits; an all-zero word gets six zero check bits.
                for (int j = 0; j < 5; j++)
                {
                    byEcc[5] ^= byEcc[j];
                }
                // Entries 16..21 of the word are overwritten, and whatever they held before is
                // never read.
                Array.Copy(byEcc, 0, byBitArr, iBase + 16, 6);
            }
        }

        /// <summary>
        /// Writes the image as is, creating its folder. On failure it shows its own message and
        /// returns 1.
        /// </summary>
        private int WriteEfuse2Bin(bool bBin, byte[] byBuf, string strPath)
        {
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(strPath));
                // An existing file at the path is replaced.
                File.WriteAllBytes(strPath, byBuf);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                MessageBox.Show("write bin file failed..");
                return 1;
            }
            return 0;
        }

        private void btn_Open_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.OpenFileDialog openFileDialog = new Microsoft.Win32.OpenFileDialog();
            openFileDialog.InitialDirectory = System.Environment.CurrentDirectory + @"\UserConfigFile";
            openFileDialog.Filter = @"bin files(*.bin)|*.bin|All files (*.*)|*.*";
            openFileDialog.FilterIndex = 1;
            openFileDialog.RestoreDirectory = true;
            // A cancelled dialog leaves the current image, path and mode unchanged.
            if (openFileDialog.ShowDialog() != true)
            {
                return;
            }

            byte[] byBuf = File.ReadAllBytes(openFileDialog.FileName);
            // The info block after the 1024 bits is stored nibble-swapped; its CRC is in 254..255.
            byte[] tmp = new byte[256];
            // The length test in the loop condition stops a file of the wrong size from being read
            // past its end.
            for (int i = 0; i < tmp.Length && byBuf.Length == 1024 + 256; i++)
            {
                tmp[i] = (byte)((byBuf[1024 + i] << 4) | (byBuf[1024 + i] >> 4));
            }
            // The length is tested first, so any size other than 1280 is refused before the CRC is
            // computed; on refusal nothing is installed.
            if (byBuf.Length != 1024 + 256 || crc16(tmp, 0, 254, CRC_SEED) != (tmp[254] | (tmp[255] << 8)))
            {
                MessageBox.Show("invalid bin file..");
                return;
            }

            // The whole 1280-byte file, info block included, becomes the image, which is the same
            // length Generate leaves behind.
            m_byWEfuseBitArr = byBuf;
            m_strWriteBinFile = openFileDialog.FileName;
            textBox_CodeFile.Text = m_strWriteBinFile;
            // This is the same CRC over entries 128..875 that Generate shows.
            label_SrcCrc.Content = string.Format("0x{0:X4}", crc16(m_byWEfuseBitArr, 128, 726 + 6 + 16, CRC_SEED));
            byte sCurSlaveAddr = 0;
            // Entries 129..135 become bits 1..7, matching Generate's address formula.
            for (int i = 1; i < 8; i++)
            {
                sCurSlaveAddr |= (byte)(m_byWEfuseBitArr[128 + i] << i);
            }
            label_Bin_I2CAddr.Content = string.Format("0x{0:X2}", sCurSlaveAddr >> 1);
            // Downloadtimer is not started here, so an opened file is never written automatically.
            m_byWriteBufSrcMode = 2;
        }

        /// <summary>
        /// Started by Generate: one tick, which writes the new image in writing mode.
        /// </summary>
        private void Downloadtimer_Tick(object sender, EventArgs e)
        {
            // Stopping first makes the timer fire once for each start by Generate.
            Downloadtimer.Stop();
            if (checkBox_EnableWritingMode.IsChecked == true)
            {
                btn_WriteEfuse_Click(sender, new RoutedEventArgs());
            }
        }

        private void checkBox_EnableWritingMode_Click(object sender, RoutedEventArgs e)
        {
            // Downloadtimer_Tick reads the box itself when Generate has made a new image.
        }

        private void textBox_FailedCnt_LostFocus(object sender, RoutedEventArgs e)
        {
        }

        private void textBox_PassedCnt_LostFocus(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Pressing Return runs the same handler as leaving the box.
        /// </summary>
        private void textBox_FailedCnt_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return)
            {
                textBox_FailedCnt_LostFocus(sender, e);
            }
        }

        /// <summary>
        /// Pressing Return runs the same handler as leaving the box.
        /// </summary>
        private void textBox_PassedCnt_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return)
            {
                textBox_PassedCnt_LostFocus(sender, e);
            }
        }

        private void slider_WOutMax_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {

        }

        /// <summary>
        /// Example: a value of 0 shows 1.5 and a value of 9 shows 15.
        /// </summary>
        private int HandleAlignDutyDisplay(byte byAlignDuty)
        {
            float fAlignDutyTimes = 1.5f * (byAlignDuty + 1);
            textBlock_AlignDuty.Text = fAlignDutyTimes.ToString();
            return 0;
        }
        /// <summary>
        /// Example: a value of 4 gives 0.2048 × 5 = 1.024, shown as 1.02.
        /// </summary>
        private int HandleAlignTimeDisplay(byte byAlignTime)
        {
            float fAlignTimes = 0.2048f * (byAlignTime + 1);
            textBlock_AlignTime.Text = fAlignTimes.ToString("#0.00");
            return 0;
        }

        /// <summary>
        /// Keeps XMax at or above XON and stores it in the target speed curve.
        /// </summary>
        private void slider_XMax_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            Slider slider = sender as Slider;
            byte byXMax = (byte)slider.Value;
            if (byXMax < this.slider_XON.Value)
            {
                // Setting the value raises ValueChanged again, and that nested call stores the
                // clamped value.
                slider_XMax.Value = slider_XON.Value;
            }
            if (radioBtn_PwmX98En.IsChecked == true)
            {
                // 100 / 0.8 gives a maximum of 125.
                slider_XMax.Maximum = 100 / 0.8;
            }
            // The value is re-read after clamping; the cast to byte drops any fraction.
            byXMax = (byte)slider_XMax.Value;


            m_sMotorParamCfg.m_sTargetSpdCurve.byX_Max = byXMax;
            // The scale is 50 / 64 = 0.78125, so a slider value of 64 displays as 50 before any
            // voltage scaling.
            this.HandleTxtBlkCurveDisplay(textBlock_XMax, byXMax,50,64,true);

        }

        private void slider_XON0_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // XON0 may not exceed XON, and the clamped value is the one stored.
            ushort wXON0Val = (ushort)this.slider_XON0.Value;
            if (slider_XON0.Value > slider_XON.Value)
            {
                slider_XON0.Value = slider_XON.Value;
                wXON0Val = (ushort)this.slider_XON0.Value;
            }
            m_sMotorParamCfg.m_sTargetSpdCurve.byXON0 = (byte)wXON0Val;
            textBox_XON0.Text = wXON0Val.ToString();
            // The scale is 25 / 32 = 0.78125 with no voltage scaling; a value of 32 shows as
            // 25.00.
            this.HandleTxtBlkCurveDisplay(textBlock_XON0, wXON0Val,25,32,false);
        }
        private void slider_XON_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // XON may not fall below XON0; it is not clamped against XMax here.
            ushort wXONVal = (ushort)this.slider_XON.Value;
            if (slider_XON.Value < slider_XON0.Value)
            {
                slider_XON.Value = slider_XON0.Value;
                wXONVal = (ushort)this.slider_XON.Value;
            }
            m_sMotorParamCfg.m_sTargetSpdCurve.byX_ON = (byte)wXONVal;
            textBox_XON.Text = wXONVal.ToString();
            this.HandleTxtBlkCurveDisplay(textBlock_XON, wXONVal,50,64,true);
        }

        private void textBox_XON_LostFocus(object sender, RoutedEventArgs e)
        {
            double dValue;
            // XON lies between XON0 and XMax, the order the slider handlers keep. The slider's
            // handler stores byX_ON and redraws the curve.
            if (CheckParamTextValid(textBox_XON, slider_XON0.Value, slider_XMax.Value, true, m_sMotorParamCfg.m_sTargetSpdCurve.byX_ON.ToString(), out dValue) == 0)
                slider_XON.Value = dValue;
        }

        private void textBox_XON0_LostFocus(object sender, RoutedEventArgs e)
        {
            double dValue;
            // The accepted range runs from the slider's minimum to the current XON; the slider
            // handler then stores the value.
            if (CheckParamTextValid(textBox_XON0, slider_XON0.Minimum, slider_XON.Value, true, m_sMotorParamCfg.m_sTargetSpdCurve.byXON0.ToString(), out dValue) == 0)
                slider_XON0.Value = dValue;
        }

        /// <summary>
        /// Shows wWOutMaxVal × wFactor1 / wFactor2. When bVoltScale is set and the selected
        /// speed-control combo is at index 0, the value is shown as volts: x / 100 × 4.5 × 10 / 7.
        /// Chip 2 with hall uses SpdCtrlMD1, chip 2 or 0 with FOC uses SpdCtrlMD2, and anything
        /// else uses SpdCtrlMD. Example: 64 with 50 / 64 gives 50, then 0.5 × 6.4286 ≈ 3.21.
        /// </summary>
        private int HandleTxtBlkCurveDisplay(TextBlock txbBlk, ushort wWOutMaxVal,ushort wFactor1,ushort wFactor2,bool bVoltScale)
        {
            float wFator2 = wFactor2;
            // The divisor is converted to float first, because integer division of 50 by 64 would
            // give 0.
            float wFator1 = wFactor1 / wFator2;

            float fWOutMaxVal = wFator1 * wWOutMaxVal;
            if (bVoltScale)
            {
                if (m_byChipType == 2 && m_i16SensorMode == (short)enMotoTypeSel.sen_hall)
                {
                    if (comboBox_SpdCtrlMD1.SelectedIndex == 0)
                    {
                        float para = 4.5f;
                        fWOutMaxVal = fWOutMaxVal/100;
                        float Vol = fWOutMaxVal * para * 10 / 7;//实际Duty要根据所选 方波前置幅值来确认
                        txbBlk.Text = string.Format("{0:F2}", Vol);
                    }
                    else
                    {
                        txbBlk.Text = string.Format("{0:F2}", fWOutMaxVal);
                    }
                }
                else if ((m_byChipType == 2 || m_byChipType == 0) && m_i16SensorMode == (short)enMotoTypeSel.sen_foc)
                {
                    if (comboBox_SpdCtrlMD2.SelectedIndex == 0)
                    {
                        float para = 4.5f;
                        fWOutMaxVal = fWOutMaxVal / 100;
                        float Vol = fWOutMaxVal * para * 10 / 7;
                        txbBlk.Text = string.Format("{0:F2}", Vol);
                    }
                    else
                    {
                        txbBlk.Text = string.Format("{0:F2}", fWOutMaxVal);
                    }

                }
                else
                {
                    if (comboBox_SpdCtrlMD.SelectedIndex == 0)
                    {
                        float para = 4.5f;
                        fWOutMaxVal = fWOutMaxVal / 100;
                        float Vol = fWOutMaxVal * para * 10 / 7;
                        txbBlk.Text = string.Format("{0:F2}", Vol);
                    }
                    else
                    {
                        txbBlk.Text = string.Format("{0:F2}", fWOutMaxVal);
                    }
                }

            }
            else
            {
                txbBlk.Text = string.Format("{0:F2}", fWOutMaxVal);
            }

            // The curve is redrawn on every call, whichever branch set the text.
            this.HandleCtrlModeCurveShow();
            return 0;
        }
        private int HandleTxtBlkCurveDisplay(TextBlock txbBlk, ushort wWOutMaxVal)
        {
            // Uses the fixed 0.78125 factor with three decimals; 64 displays as 50.000.
            float fWOutMaxVal = 0.78125f * wWOutMaxVal;
            txbBlk.Text = string.Format("{0:F3}", fWOutMaxVal);
            this.HandleCtrlModeCurveShow();
            return 0;
        }
        private void comboBox_FanDaBeiShu_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // A SelectedIndex of -1 would be stored as 255 by this cast.
            m_sMotorParamCfg.m_sMotorParamHwCfg.byFanDaBeiShu = (byte)this.comboBox_FanDaBeiShu.SelectedIndex;
        }

        private void textBox_JiDuiShu_LostFocus(object sender, RoutedEventArgs e)
        {
            double dValue;
            // Pole pairs divide the speed base, so 0 is refused.
            if (CheckParamTextValid(textBox_JiDuiShu, 1, byte.MaxValue, true, m_sMotorParamCfg.m_sMotorParamHwCfg.byJiDuiShu.ToString(), out dValue) == 0)
                m_sMotorParamCfg.m_sMotorParamHwCfg.byJiDuiShu = (byte)dValue;
        }

        private void textBox_JiDuiShu_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return)
                textBox_JiDuiShu_LostFocus(sender, e);
        }

        private void textBox_DianZu_LostFocus(object sender, RoutedEventArgs e)
        {
            double dValue;
            // The range starts at 0 with no upper bound; the stored value's text is passed along
            // with the bounds.
            if (CheckParamTextValid(textBox_DianZu, 0, double.PositiveInfinity, false, m_sMotorParamCfg.m_sMotorParamHwCfg.fDianZu.ToString(), out dValue) == 0)
                m_sMotorParamCfg.m_sMotorParamHwCfg.fDianZu = (float)dValue;
        }

        private void textBox_DianGan_LostFocus(object sender, RoutedEventArgs e)
        {
            double dValue;
            // F07 gives seven decimals, so a small value appears as digits rather than in the
            // exponent form that plain float ToString can produce.
            if (CheckParamTextValid(textBox_DianGan, 0, double.PositiveInfinity, false, m_sMotorParamCfg.m_sMotorParamHwCfg.fDianGan.ToString("F07"), out dValue) == 0)
                m_sMotorParamCfg.m_sMotorParamHwCfg.fDianGan = (float)dValue;
        }

        private void textBox_FanDianDongShi_LostFocus(object sender, RoutedEventArgs e)
        {
            double dValue;
            // F07 gives seven decimals, so a small value appears as digits rather than in the
            // exponent form that plain float ToString can produce.
            if (CheckParamTextValid(textBox_FanDianDongShi, 0, double.PositiveInfinity, false, m_sMotorParamCfg.m_sMotorParamHwCfg.fFanDianDongShi.ToString("F07"), out dValue) == 0)
                m_sMotorParamCfg.m_sMotorParamHwCfg.fFanDianDongShi = (float)dValue;
        }

        private void textBox_CaiYandDianZu_LostFocus(object sender, RoutedEventArgs e)
        {
            double dValue;
            if (CheckParamTextValid(textBox_CaiYandDianZu, 0, double.PositiveInfinity, false, m_sMotorParamCfg.m_sMotorParamHwCfg.fCaiYangDDianZu.ToString(), out dValue) == 0)
                m_sMotorParamCfg.m_sMotorParamHwCfg.fCaiYangDDianZu = (float)dValue;
        }

        private void textBox_RV_LostFocus(object sender, RoutedEventArgs e)
        {
            double dValue;
            if (CheckParamTextValid(textBox_RV, 0, double.PositiveInfinity, false, m_sMotorParamCfg.m_sMotorParamHwCfg.fRV.ToString(), out dValue) == 0)
            {
                m_sMotorParamCfg.m_sMotorParamHwCfg.fRV = (float)dValue;
                // Both thresholds are shown in volts scaled by RV.
                ShowOvpThrText();
                ShowUvpThrText();
            }
        }

        private void radioButton_VdcAdj12_Checked(object sender, RoutedEventArgs e)
        {
            m_sMotorParamCfg.m_sMotorParamHwCfg.byVdcAdj = 0;
        }

        private void radioButton_VdcAdj65_Checked(object sender, RoutedEventArgs e)
        {
            m_sMotorParamCfg.m_sMotorParamHwCfg.byVdcAdj = 1;
        }

        private void comboBox_SMPMode_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            byte byMode;

            byMode = (byte)this.comboBox_SMPMode.SelectedIndex;
            // Index 2 is stored as 3, so bySMPMode only ever takes 0, 1 or 3 from this handler.
            if (byMode == 2)
            {
                m_sMotorParamCfg.m_sFocParamCfg.bySMPMode = (byte)(byMode + 1);
            }
            else
            {
                m_sMotorParamCfg.m_sFocParamCfg.bySMPMode = byMode;
            }
            #region 1param for SMP mode
            // Mode 0 forces AmpFs0 and locks both choices; any other mode unlocks them without
            // changing the checked one.
            if (byMode == 0) //FG mode
            {
                radioBtn_AmpFs0.IsChecked = true;
                this.radioBtn_AmpFs0.IsEnabled = false;
                this.radioBtn_AmpFs1.IsEnabled = false;
            }
            else
            {
                this.radioBtn_AmpFs0.IsEnabled = true;
                this.radioBtn_AmpFs1.IsEnabled = true;
            }
            #endregion


        }

        private void slider_BaseFreq_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // The cast truncates the slider value to a whole number.
            m_sMotorParamCfg.m_sFocParamCfg.wFreqBase = (ushort)slider_BaseFreq.Value;
            txtBlock_BaseFreq.Text = m_sMotorParamCfg.m_sFocParamCfg.wFreqBase.ToString();
            // The reverse-brake speed and the static-speed slider position both follow wFreqBase.
            DisplayReverseBrakeSpeedText();
            UpdateStatisSpeedSliderValue(GetFreqBaseLevel(), m_sMotorParamCfg.m_sWindHandleCfg.dStaticSpeed);
        }

        private void radioButton_PllSmo_Dis_Checked(object sender, RoutedEventArgs e)
        {
            m_sMotorParamCfg.m_sFocParamCfg.byPllSmoEn = 0;
        }

        private void radioButton_PllSmo_En_Checked(object sender, RoutedEventArgs e)
        {
            m_sMotorParamCfg.m_sFocParamCfg.byPllSmoEn = 1;
        }

        private void radioBtn_MfpDis_Checked(object sender, RoutedEventArgs e)
        {
            m_sMotorParamCfg.m_sHallLAMfpCfg.byMfpEn = 0;
        }

        private void radioBtn_MfpEn_Checked(object sender, RoutedEventArgs e)
        {
            m_sMotorParamCfg.m_sHallLAMfpCfg.byMfpEn = 1;
        }

        private void radioButton_StaPll_Dis_Checked(object sender, RoutedEventArgs e)
        {
            m_sMotorParamCfg.m_sFocParamCfg.byStaPllEn = 0;
        }

        private void radioButton_StaPll_En_Checked(object sender, RoutedEventArgs e)
        {
            m_sMotorParamCfg.m_sFocParamCfg.byStaPllEn = 1;
        }

        private void textBox_EBw_LostFocus(object sender, RoutedEventArgs e)
        {
            double dValue;
            // The upper bound is ushort.MaxValue, which matches the cast, so an accepted value
            // fits.
            if (CheckParamTextValid(textBox_EBw, 0, ushort.MaxValue, true, m_sMotorParamCfg.m_sFocParamCfg.wEbw.ToString(), out dValue) == 0)
                m_sMotorParamCfg.m_sFocParamCfg.wEbw = (ushort)dValue;
        }

        private void textBox_AtoBw_LostFocus(object sender, RoutedEventArgs e)
        {
            double dValue;
            if (CheckParamTextValid(textBox_AtoBw, 0, double.PositiveInfinity, false, m_sMotorParamCfg.m_sFocParamCfg.fAtoBw.ToString(), out dValue) == 0)
                m_sMotorParamCfg.m_sFocParamCfg.fAtoBw = (float)dValue;
        }
        private void comboBox_ContrlMode_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            byte byMode;
            // With no selection, SelectedIndex is -1, which casts to 255; the handler then stops
            // without storing anything.
            if ((byte)comboBox_ContrlMode.SelectedIndex == 255)
            {
                e.Handled = true;
                return;
            }
            byMode = (byte)this.comboBox_ContrlMode.SelectedIndex;
            m_sMotorParamCfg.m_sStartCfg.byControlMode = byMode;
            // For chip 1 with hall sensing, index 1 is stored as Speed_LOOP instead of 1.
            if (m_byChipType == 1 && m_i16SensorMode == (short)enMotoTypeSel.sen_hall)
            {
                if (comboBox_ContrlMode.SelectedIndex == 1)
                {

                    m_sMotorParamCfg.m_sStartCfg.byControlMode = Speed_LOOP;
                }
            }
            // HandleSpdCtrlShow reads byControlMode, so it must run after the value above is
            // stored.
            this.HandleSpdCtrlShow(m_sMotorParamCfg.m_sOhterCfg.bySpdCtrlMd);
            byte byUserMode = m_sMotorParamCfg.m_sStartCfg.byControlMode;
            this.HandleCurveCfgSpeedDisplay(byUserMode);
            // Limit mode 4 follows com_LimitEn only for FOC or BLDC sensing outside open mode; in
            // any other case it is left as is.
            if (m_i16SensorMode == (short)enMotoTypeSel.sen_foc || m_i16SensorMode == (short)enMotoTypeSel.sen_bldc)
            {
                if (inOpenMode==false)
                {
                    if (com_LimitEn.SelectedIndex==1)
                    {
                        this.radioBtn_LimitMod4.IsChecked = true;
                    }
                    else
                    {
                        this.radioBtn_LimitMod4.IsChecked = false;
                        LimitDisable();
                    }                   
                }             
            }

        }


        private void comboBox_RPDAlign_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sIpdAlignCfg.byRpdAlignEn = (byte)this.comboBox_RPDAlign.SelectedIndex;
            this.HandleAlignDisplay(m_sMotorParamCfg.m_sIpdAlignCfg.byRpdAlignEn);
        }

        private void slider_AlignDuty_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // The byte cast drops any fraction of the slider value.
            m_sMotorParamCfg.m_sIpdAlignCfg.byAlignDuty = (byte)slider_AlignDuty.Value;
            this.HandleAlignDutyDisplay(m_sMotorParamCfg.m_sIpdAlignCfg.byAlignDuty);
        }

        private void slider_AlignTime_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // The byte cast drops any fraction of the slider value.
            m_sMotorParamCfg.m_sIpdAlignCfg.byAlignTime = (byte)slider_AlignTime.Value;
            this.HandleAlignTimeDisplay(m_sMotorParamCfg.m_sIpdAlignCfg.byAlignTime);
        }

        private void comboBox_FaultRestoreTimes_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sProtectCfg.byFaultRecovTimes = (byte)this.comboBox_FaultRestoreTimes.SelectedIndex;
        }

        private void comboBox_SpdCtrlMD_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sOhterCfg.bySpdCtrlMd = (byte)this.comboBox_SpdCtrlMD.SelectedIndex;
            byte bySpdCtrlMd = m_sMotorParamCfg.m_sOhterCfg.bySpdCtrlMd;
            this.HandleSpdCtrlShow(bySpdCtrlMd);

            ushort wXONVal;
            ushort wXMaxVal;
            // Both branches show the same values, since HandleTxtBlkCurveDisplay chooses volts or
            // plain values by itself; only the unit labels differ.
            if (bySpdCtrlMd == SpdCtrlM_Anolog)
            {

                wXONVal = (ushort)this.slider_XON.Value;
                wXMaxVal = (ushort)this.slider_XMax.Value;
                this.HandleTxtBlkCurveDisplay(this.textBlock_XON, wXONVal,50,64,true);
                this.HandleTxtBlkCurveDisplay(this.textBlock_XMax, wXMaxVal,50,64,true);
                this.label_XON_Percent.Content = "V";
                label_XMaxUnit.Content = "V";
            }
            else
            {
                wXONVal = (ushort)this.slider_XON.Value;
                wXMaxVal = (ushort)this.slider_XMax.Value;
                this.HandleTxtBlkCurveDisplay(this.textBlock_XON, wXONVal,50,64,true);
                this.HandleTxtBlkCurveDisplay(this.textBlock_XMax, wXMaxVal,50,64,true);
                this.label_XON_Percent.Content = "%";
                label_XMaxUnit.Content = "%";
            }

            // Each of the four limit-mode buttons is set or cleared by its own condition. Mod4
            // needs a nonzero trip and LcpDa at 0, while Mod3 needs a nonzero trip and LcpDa at
            // 63, so those two are never both set here.
            if (comboBox_ContrlMode.SelectedIndex == 3 && (comboBox_SpdCtrlMD2.SelectedIndex != 0 || comboBox_SpdCtrlMD.SelectedIndex != 0)
                && radioBtn_IripRe1.IsChecked == true && slider_LimitITrip.Value != 0 && radioBtn_ItripSrc0.IsChecked == true && slider_LcpDa.Value == 0)
            {
                radioBtn_LimitMod4.IsChecked = true;
            }
            else
            {
                radioBtn_LimitMod4.IsChecked = false;
            }
            // Mod1 needs IripRe0, a zero trip value, ItripSrc1 and hall mode enabled.
            if (radioBtn_HallSvMdEn.IsChecked == true && radioBtn_IripRe0.IsChecked == true && slider_LimitITrip.Value == 0 && radioBtn_ItripSrc1.IsChecked == true)
            {
                radioBtn_LimitMod1.IsChecked = true;
            }
            else
            {
                radioBtn_LimitMod1.IsChecked = false;
            }

            // Mod2 needs a zero trip value, so it is never set together with Mod3 or Mod4 here.
            if (radioBtn_HallSvMdEn.IsChecked == true && (comboBox_SpdCtrlMD1.SelectedIndex == 0 || comboBox_SpdCtrlMD.SelectedIndex == 0)
                && radioBtn_IripRe1.IsChecked == true && radioBtn_ItripSrc0.IsChecked == true && slider_LimitITrip.Value == 0)
            {
                radioBtn_LimitMod2.IsChecked = true;
            }
            else
            {
                radioBtn_LimitMod2.IsChecked = false;
            }
            if (radioBtn_IripRe1.IsChecked == true && slider_LimitITrip.Value != 0 && slider_LcpDa.Value == 63 && radioBtn_ItripSrc0.IsChecked == true && radioBtn_HallSvMdDis.IsChecked == true)
            {
                radioBtn_LimitMod3.IsChecked = true;
            }
            else
            {
                radioBtn_LimitMod3.IsChecked = false;
            }
        }
        private void comboBox_StartClk_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sOhterCfg.byStartClk = (byte)this.comboBox_StartClk.SelectedIndex;
        }

        private void comboBox_FgDiv_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sOhterCfg.byFgDiv = (byte)this.comboBox_FgDiv.SelectedIndex;
        }

        private void comboBox_FgMul_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sOhterCfg.byFgMul = (byte)this.comboBox_FgMul.SelectedIndex;
        }
        private void comboBox_FgRdMd_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sOhterCfg.byFgRdMd = (byte)this.comboBox_FgRdMd.SelectedIndex;

        }
        private void comboBox_FocDebug12_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sUserStatusInfoCfg.byFDS0 = (byte)this.comboBox_FocDebug12.SelectedIndex;
        }
            
        private void comboBox_FocDebug34_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_sUserStatusInfoCfg.byFDS1 = (byte)this.comboBox_FocDebug34.SelectedIndex;
        }
        /// <summary>
        /// Sets the prefix for labelPWM from the speed-control mode and for labelRPM from the
        /// stored control mode. The chip and sensor test chooses between the "_1" hysteresis
        /// buttons and the plain ones. A control mode that matches none of the four loops leaves
        /// labelRPM empty.
        /// </summary>
        private int HandleSpdCtrlShow(byte bySpdCtrlMd)
        {
            string strsPWMOutFreq = "";
            string strsOutFreq = "";
            byte byCtrlMode = m_sMotorParamCfg.m_sStartCfg.byControlMode;
            if (bySpdCtrlMd == SpdCtrlM_Anolog || bySpdCtrlMd == SpdCtrlM_DIGITAL)
            {
                if ((m_i16SensorMode == (short)enMotoTypeSel.sen_hall && m_byChipType == 2) || (m_i16SensorMode == (short)enMotoTypeSel.sen_foc && m_byChipType == 2) || (m_i16SensorMode == (short)enMotoTypeSel.sen_foc && m_byChipType == 0) )
                {
                    radioButton_PwmOnOffhys0_1.Content = "0.8%";
                    radioButton_PwmOnOffhys1_1.Content = "1.6%";

                }
                else
                {
                    radioButton_PwmOnOffhys0.Content = "0.8%";
                    radioButton_PwmOnOffhys1.Content = "1.6%";
                }

                strsPWMOutFreq = "PWM:";
            }
            else
            {
                radioBtn_MotorDirDis.IsEnabled = true;
                radioBtn_MotorDirEn.IsEnabled = true;
            }
            // Mode 3 relabels the hysteresis buttons in hertz and uses the CLOCK prefix; every
            // other mode ends with the PWM prefix.
            if (bySpdCtrlMd == 3)
            {
                if ((m_i16SensorMode == (short)enMotoTypeSel.sen_hall && m_byChipType == 2) || (m_i16SensorMode == (short)enMotoTypeSel.sen_foc && m_byChipType == 2) || (m_i16SensorMode == (short)enMotoTypeSel.sen_foc && m_byChipType == 0))
                {
                    radioButton_PwmOnOffhys0_1.Content = "8 Hz";
                    radioButton_PwmOnOffhys1_1.Content = "20 Hz";
                    
                }
                else
                {
                    radioButton_PwmOnOffhys0.Content = "8 Hz";
                    radioButton_PwmOnOffhys1.Content = "20 Hz";
                }

                strsPWMOutFreq = "CLOCK:";
            }
            else
            {
                radioBtn_MotorDirDis.IsEnabled = true;
                radioBtn_MotorDirEn.IsEnabled = true;                
                if ((m_i16SensorMode == (short)enMotoTypeSel.sen_hall && m_byChipType == 2) || (m_i16SensorMode == (short)enMotoTypeSel.sen_foc && m_byChipType == 2) || (m_i16SensorMode == (short)enMotoTypeSel.sen_foc && m_byChipType == 0))
                {
                    radioButton_PwmOnOffhys0_1.Content = "0.8%";
                    radioButton_PwmOnOffhys1_1.Content = "0.1%";

                }
                else
                {
                    radioButton_PwmOnOffhys0.Content = "0.8%";
                    radioButton_PwmOnOffhys1.Content = "0.1%";
                }
                strsPWMOutFreq = "PWM:";
            }

            if (byCtrlMode == Voltage_LOOP)
            {
                strsOutFreq = "OutDuty:";
            }
            else if (byCtrlMode == Current_LOOP)
            {
                strsOutFreq = "CUR:";
            }
            else if (byCtrlMode == Speed_LOOP)
            {
                strsOutFreq = "RPM:";
            }
            else if (byCtrlMode == Power_LOOP)
            {
                strsOutFreq = "POWER:";
            }
            labelPWM.Content = strsPWMOutFreq;
            labelRPM.Content = strsOutFreq;
            return 0;

        }
        private void radioBtn_SPIDebugDis_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            // Returns early unless the sender is a RadioButton that is checked.
            if (sender as RadioButton == null || ((RadioButton)sender).IsChecked == false)
            {
                return;
            }
            HandleSpiDebug(1);
        }

        private void radioBtn_SPIDebugEn_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            // Returns early unless the sender is a RadioButton that is checked.
            if (sender as RadioButton == null || ((RadioButton)sender).IsChecked == false)
            {
                return;
            }
            HandleSpiDebug(0);
        }

        private int HandleSpiDebug(byte bySpiDebug)
        {
            return 0;
        }
        #endregion
        #region IC operation
        /// <summary>
        /// Builds three paths from the current directory. strConfigFile is appended without a
        /// separator, so it must start with a backslash. m_strFilePath, which SaveAsExcel writes
        /// to, is set before the DLL call and so is set even when initialisation fails. The result
        /// is false on a DLL failure or an exception.
        /// </summary>
        public bool InitUserConfig(string strConfigFile)
        {
            try
            {
                string ini_PathFile = Environment.CurrentDirectory + @"\conf\FT8161T.ini";
                m_strFilePath = Environment.CurrentDirectory + @"\log\FT8161T.xls";
                string ini_ConfigPathFile = Environment.CurrentDirectory + strConfigFile;
                bool blSuccess = DllDebuggerAPI.DLL_GPL32DownloaderInitialize(ini_PathFile, ini_ConfigPathFile, pfnStatusCallback);
                if (blSuccess == false)
                {
                    return false;
                }
                // _strCurPath changes only after the DLL accepted the files.
                _strCurPath = strConfigFile;
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message);
                MessageBox.Show("load dll failed.");
                return false;
            }
            finally
            {
            }
            return true;

        }

        /// <summary>
        /// Appends the fault timer_Tick has just counted in the on/off test to the .xls at
        /// strFilePath (m_strFilePath); the first call creates it with a header row. A file error
        /// is caught here, so the tick goes on.
        /// </summary>
        private void SaveAsExcel(string strFilePath)
        {
            try
            {
                HSSFWorkbook workbook;
                ISheet sheet;
                if (File.Exists(strFilePath))
                {
                    // The read stream is closed before the file is reopened below with
                    // FileMode.Create, which truncates the same file.
                    using (FileStream fsRead = new FileStream(strFilePath, FileMode.Open, FileAccess.Read))
                    {
                        workbook = new HSSFWorkbook(fsRead);
                    }
                    sheet = workbook.GetSheetAt(0);
                }
                else
                {
                    workbook = new HSSFWorkbook();
                    sheet = workbook.CreateSheet("OnOffTest");
                    string[] astrTitle = { "No.", "Time", "ExecutedCnt", "TotalCnt", "FaultCode", "FaultCode2", "Remark" };
                    IRow titleRow = sheet.CreateRow(0);
                    for (int i = 0; i < astrTitle.Length; i++)
                    {
                        titleRow.CreateCell(i).SetCellValue(astrTitle[i]);
                    }
                }
                // After the header in row 0, the first data row is row 1, and each call adds one
                // row after the last.
                IRow row = sheet.CreateRow(sheet.LastRowNum + 1);
                row.CreateCell(0).SetCellValue(m_sMotorParamCfg.m_sOnOffTestCfg.wFailCnt);
                row.CreateCell(1).SetCellValue(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss:fff"));
                row.CreateCell(2).SetCellValue(m_wFailRealCnt);
                row.CreateCell(3).SetCellValue(m_sMotorParamCfg.m_sOnOffTestCfg.wTotalSetCnt);
                row.CreateCell(4).SetCellValue(m_byFaultStatus);
                row.CreateCell(5).SetCellValue(m_byFaultStatus2);
                row.CreateCell(6).SetCellValue(m_strFailRemark);
                using (FileStream fsWrite = new FileStream(strFilePath, FileMode.Create, FileAccess.Write))
                {
                    workbook.Write(fsWrite);
                }
            }
            catch (Exception ex)
            {
                OutputDebugString(ex.Message);
            }
        }

        private void win_SourceInitialized(object sender, EventArgs e)
        {
            // The hook needs the window's HwndSource, which exists once SourceInitialized fires;
            // without it, WndProc never receives messages.
            HwndSource source = PresentationSource.FromVisual(this) as HwndSource;
            if (source != null)
            {
                source.AddHook(new HwndSourceHook(WndProc));
            }
        }

        /// <summary>
        /// handled is never set, so other hooks and default processing still see every message, and
        /// the return value is always zero.
        /// </summary>
        protected virtual IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            try
            {
                if (WM_DEVICE_CHANGE == msg)//WM_DEVICE_CHANGE消息 设备变化
                {
                    int iChangeType = wParam.ToInt32();//wParam：Indicates the type of device change
                    OutputDebugString(iChangeType.ToString());
                    // i32Flag is 1 for an arrival, 2 for a removal and 0 when idle.
                    i32Flag = 0;
                    switch (iChangeType)
                    {
                        // It counts as an arrival only if some removable drive is present.
                        case DBT_DEVICEARRIVAL:
                            foreach (DriveInfo drive in DriveInfo.GetDrives())
                            {
                                if (drive.DriveType == DriveType.Removable)
                                {
                                    i32Flag = 1; //DEVICE_BEING_ADDED
                                    break;
                                }
                            }
                            break;
                        case DBT_DEVICEREMOVECOMPLETE:
                            i32Flag = 2;
                            break;
                        default:
                            break;
                    }

                    // The device count decides the final flag and overrides what the switch chose;
                    // if enumeration fails, the method returns with the switch's value still in
                    // i32Flag.
                    if (!DllDebuggerAPI.DLL_GPL32DownloaderEnumerateDevices()) return IntPtr.Zero;
                    int iCnt = DllDebuggerAPI.DLL_GPL32DownloaderGetDeviceCount();
                    if (iCnt > 0)
                        i32Flag = 1;
                    else
                        i32Flag = 2;
                    // This sleep runs on the window's message thread, so the window is
                    // unresponsive for 40 ms on each device change.
                    Thread.Sleep(40);
                    EnumDevice();
                    // The flag is reset only after EnumDevice returns, so 1 or 2 is visible only
                    // during that call.
                    i32Flag = 0;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            return System.IntPtr.Zero;
        }
        #endregion
    }
}
