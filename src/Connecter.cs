/*
 * Talks to a driver over a serial port using frames that start with a length byte and end with a
 * one-byte sum checksum. Command methods either pass a payload to Send, which adds the length and
 * checksum, or build the whole frame with a precomputed checksum and call LoLevelSend directly.
 * Both routes end in LoLevelSendHelper, which writes the frame under a lock and reads one reply
 * frame. LoLevelSend retries failed exchanges. Monitoring is configured and started with MonStart,
 * read on a background task by MonRead, and stopped with MonEnd. The mon_wait stored by MonStart
 * sets the timestamps of the samples MonRead builds.
 */
using D6180.Properties;
using System;
using System.IO.Ports;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace D6180
{
    class Connecter
    {
        /// <summary>
        /// Serial port supplied by the caller; this class uses it but never opens or closes it.
        /// </summary>
        SerialPort aelink;
        /// <summary>
        /// Number of category-8 parameters read and written by ReadData_From_Driver and
        /// WriteData_To_Driver.
        /// </summary>
        int PrameterCount = Settings.Default.PrameterCount;
        /// <summary>
        /// Driver address placed in the second byte of every frame and added into the hand-computed
        /// checksums.
        /// </summary>
        public byte addr;
        /// <summary>
        /// Serializes whole write/read exchanges, so a background monitor read and UI commands
        /// cannot interleave frames on the port.
        /// </summary>
        private object locker = new object();
        /// <summary>
        /// mon_wait is the sample spacing used by MonRead_task to build timestamps.
        /// </summary>
        int mon_mode;
        int mon_wait;

        public Connecter(SerialPort port)
        {
            aelink = port;
        }

        /// <summary>
        /// Frame layout: [length, payload..., sum], where the length counts itself and the
        /// checksum. Example: payload {0x01, 0x04} becomes {0x04, 0x01, 0x04, 0x09}, because 4+1+4
        /// = 9. The sum is truncated to its low byte.
        /// </summary>
        public byte[] Send(byte[] snd, int cnt = 1)
        {
            byte[] sendmsg = new byte[snd.Length + 2];
            int sum = 0;
            sendmsg[0] = (byte)(snd.Length + 2);
            sum += sendmsg[0];

            for (int i = 0; i < sendmsg[0] - 2; i++)
            {
                sendmsg[i + 1] = snd[i];
                sum += sendmsg[i + 1];
            }

            sendmsg[snd.Length + 1] = (byte)sum;
            return LoLevelSend(sendmsg, cnt);
        }

        /// <summary>
        /// Both buffers are cleared first so that stale bytes are not taken as the length byte of
        /// this reply.
        /// </summary>
        public byte[] LoLevelSendHelper(byte[] snd)
        {
            lock(locker)
            {
                aelink.DiscardInBuffer();
                aelink.DiscardOutBuffer();
                aelink.Write(snd, 0, snd.Length);
                return ReadData(aelink);
            }
        }

        /// <summary>
        /// cnt counts attempts: a failure at cnt 1 or 2 waits 10 ms and retries, and a failure at
        /// cnt 3 throws. The default cnt of 1 therefore gives three tries. Callers passing 6 get a
        /// single try, because their first failure already has cnt &gt; 2.
        /// </summary>
        public byte[] LoLevelSend(byte[] snd, int cnt = 1)
        {
            try
            {
                return LoLevelSendHelper(snd);
            }
            catch(Exception)
            {
                if(cnt > 2)
                {
                    throw new Exception();
                }
                System.Threading.Thread.Sleep(10);
                return LoLevelSend(snd, cnt + 1);
            }
        }

        /// <summary>
        /// Reads the length byte, then waits up to 700 ms for the remaining length-1 bytes. A
        /// length of 0 yields null. The returned array starts with the length byte, so reply fields
        /// are indexed from the frame start.
        /// </summary>
        private byte[] ReadData(SerialPort port)
        {
            int size;
            try
            {
                size = port.ReadByte();
                if(size == 0) { return null; }
            }
            catch(Exception ex)
            {
                // Failure to read the length byte, for example a ReadTimeout, is rethrown wrapped
                // so that LoLevelSend retries it.
                throw new Exception(string.Empty, ex);
            }

            byte[] datas = new byte[size];

            datas[0] = (byte)size;

            DateTime dt = DateTime.Now;
            dt = dt.AddMilliseconds(700);

            while (port.BytesToRead < size - 1)
            {
                if(dt < DateTime.Now)
                {
                    // On timeout the partial bytes are drained out of the port before throwing.
                    int l = port.BytesToRead;
                    byte[] dmy = new byte[1 + l];
                    dmy[0] = datas[0];
                    port.Read(dmy, 1, l);
                    throw new Exception();
                }
                // Sleep(0) only yields the thread, so this is a busy wait bounded by the 700 ms
                // deadline.
                System.Threading.Thread.Sleep(0);
            }

            port.Read(datas, 1, size - 1);

            return datas;
        }

        /// <summary>
        /// ドライバーが保有している全パラメータを読み込み
        /// </summary>
        public double[] ReadData_From_Driver()
        {
            // Any failed read discards the whole set and returns null rather than returning a
            // partly filled array.
            double[] get = new double[PrameterCount];
            try
            {
                for (byte i = 0; i < PrameterCount; i++)
                {
                    get[i] = ReadOneParameter(8, i);
                }
            }
            catch(Exception)
            {
                return null;
            }

            return get;
        }

        /// <summary>
        /// ドライバーの指定カテゴリ・パラメータ読み出し<br />
        /// 0x4f コマンドを使用
        /// </summary>
        public int ReadOneParameter(int ctg, int no)
        {
            // The reply holds the value as a little-endian 32-bit integer starting at byte 5.
            return getArray2Data32(Send(new byte[] { addr, 0x4f, (byte)ctg, (byte)no}), 5);
        }

        /// <summary>
        /// ドライバーのカテゴリ8の全パラメータ書き込み
        /// </summary>
        public void WriteData_To_Driver(SavedData sd)
        {
            try
            {
                for (byte i = 0; i < PrameterCount; i++)
                {
                    // Value is truncated to int. The loop stops at the first failing write, so
                    // later parameters keep their old values.
                    WriteOneParameter(8, i, (int)sd.data[i].Value);
                }
            }
            catch (NotSupportedException)
            {
                MessageBox.Show(Resources.FailedToWrite, Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(@"[System error] " + ex.Message, Resources.SystemError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }

        public void WriteOneParameter(int ctg, int no, int val)
        {
            LoLevelSend(generate_sendpacket_6f((byte)ctg, (byte)no, val));
        }

        public void Write_End()
        {
            try
            {
                // Sent through Send, so the frame becomes {0x05, addr, 0x0a, 0x41, sum}.
                Send(new byte[] { addr, 0x0a, 0x41 });
            }
            catch (Exception ex)
            {
                MessageBox.Show(@"[System error] " + ex.Message, Resources.SystemError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }

        public string VerCheck()
        {
            try
            {
                // cnt 6 means a single attempt with no retry.
                byte[] rcv = Send(new byte[] { addr, 0x04 }, 6);
                string s = "";

                // Skips the length, address and command bytes and stops before the trailing
                // checksum. A carriage return (0x0d) becomes a space.
                for (int i = 3; i < rcv[0] - 1; i++) 
                {
                    if(rcv[i] == 0x0d) { s += " "; }
                    else { s += ((char)rcv[i]).ToString(); }
                }

                return s;
            }
            catch (NotSupportedException)
            {
                MessageBox.Show(Resources.FailedToWrite, Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception)
            {

            }
            return null;
        }

        /// <summary>
        /// Little-endian assembly. Example: bytes 0x10, 0x27, 0x00, 0x00 give 0x2710 = 10000. The
        /// top byte shifted by 24 can make the result negative.
        /// </summary>
        public static int getArray2Data32(byte[] rcv, int offset)
        {
            return 0x00000000 | rcv[offset + 0] | (rcv[offset + 1] << 8) | (rcv[offset + 2] << 16) | (rcv[offset + 3] << 24);
        }


        /// <summary>
        /// The cast to short keeps the sign, so 0xFF, 0xFF gives -1 rather than 65535.
        /// </summary>
        public static short getArray2Data16(byte[] rcv, int offset)
        {
            return (short)(0x0000 | rcv[offset + 0] | (rcv[offset + 1] << 8));
        }

        /// <summary>
        /// 6F文を生成
        /// </summary>
        byte[] generate_sendpacket_6f(byte ctg, byte no, int quant)
        {
            // Frame is 10 bytes: length 0x0a, address, command 0x6f, category, number, four value
            // bytes, then the sum of the first nine bytes.
            byte[] data_csum = new byte[10];
            data_csum[0] = 0x0a;
            data_csum[1] = addr;
            data_csum[2] = 0x6f;
            data_csum[3] = ctg;
            data_csum[4] = no;

            // BitConverter uses the machine's byte order, which is little-endian on Windows
            // x86/x64 and matches getArray2Data32.
            Array.Copy(BitConverter.GetBytes(quant), 0, data_csum, 5, 4);

            byte csum = 0;
            for (int i = 0; i < 9; i++)
            {
                csum += data_csum[i];
            }

            data_csum[9] = csum;

            return data_csum;
        }

        /// <summary>
        /// ドライバを原点まで戻す
        /// </summary>
        public void Back_To_Origin()
        {
            try
            {
                // Checksum constant 0x14 = 0x04 + 0x10; the address is added at run time.
                LoLevelSend(new byte[] { 0x04, addr, 0x10, (byte)(0x14+addr) });
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// 把持動作を開始
        /// </summary>
        public void Grasp_Start()
        {
            try
            {
                // 0x16 = 0x05 + 0x11 + 0x00.
                LoLevelSend(new byte[] { 0x05, addr, 0x11, 0x00, (byte)(0x16+addr) });
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// 再把持を開始
        /// </summary>
        public void ReGrasp_Start(int val)
        {
            try
            {
                Send(new byte[] { addr, 0x14, (byte)val, (byte)(val>>8)});
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// 把持を解除する
        /// </summary>
        public void ToBe_Free()
        {
            try
            {
                // 0x17 = 0x05 + 0x11 + 0x01; ToBe_Free differs from Grasp_Start only in this byte.
                LoLevelSend(new byte[] { 0x05, addr, 0x11, 0x01, (byte)(0x17+addr) });
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// ドライバーのアラームをリセットする
        /// </summary>
        public void Reset_Alert()
        {
            try
            {
                // 0x04 = 0x04 + 0x00.
                LoLevelSend(new byte[] { 0x04, addr, 0x00, (byte)(0x04+addr) });
            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// 初期化コマンドを送信
        /// </summary>
        public void Init()
        {
            try
            {
                // 0x05 = 0x04 + 0x01.
                LoLevelSend(new byte[] { 0x04, addr, 0x01, (byte)(0x05+addr) });
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// 設定値を初期化する
        /// </summary>
        public void SettingValue_Init()
        {
            try
            {
                // 0x05 + 0x0a + 0xff = 0x10e, and only the low byte 0x0e is kept, matching Send's
                // truncation.
                LoLevelSend(new byte[] { 0x05, addr, 0x0a, 0xff, (byte)(0x0e+addr) });
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// 任意の位置まで移動
        /// </summary>
        public void Move_Driver(int delta)
        {
            try
            {
                byte[] data = new byte[4];
                byte csum = 0;
                for (int i = 0; i < 4; i++)
                {
                    // Little-endian split. Example: delta 1000 gives E8 03 00 00 and csum 0xEB.
                    // 0x1A is 0x08 + 0x12.
                    data[i] = (byte)(delta >> (i * 8));
                    csum += data[i];
                }
                LoLevelSend(new byte[] { 0x08, addr, 0x12, data[0], data[1], data[2], data[3], (byte)(0x1A+addr+csum) });
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// アラームコードを読む
        /// </summary>
        public int? Alert_Value()
        {
            try
            {
                // 0x46 = 0x04 + 0x42. The alarm code is a signed 16-bit value at byte 3; null
                // means the exchange failed.
                return getArray2Data16(LoLevelSend(new byte[] { 0x04, addr, 0x42, (byte)(0x46+addr) }), 3);
            }
            catch (Exception)
            {

            }
            return null;
        }

        /// <summary>
        /// ドライバーの状態を読む
        /// </summary>
        public int? Driver_State(ref int[] values)
        {
            // No try/catch here, so failures reach the caller. values must hold at least 7
            // elements. The returned status is byte 6 of the reply.
            byte[] rcv = LoLevelSend(new byte[] { 0x04, addr, 0x4e, (byte)(0x52+addr) });
            values[0] = getArray2Data16(rcv, 7);
            values[1] = getArray2Data16(rcv, 9);
            values[2] = getArray2Data32(rcv, 11);
            values[3] = getArray2Data32(rcv, 15);
            values[4] = getArray2Data16(rcv, 19);
            values[5] = getArray2Data16(rcv, 21);
            values[6] = getArray2Data16(rcv, 4);
            return rcv[6];
        }

        /// <summary>
        /// 0x51 コマンドでパラメータ更新
        /// </summary>
        public void Adjust_51(int value)
        {
            try
            {
                byte[] data = new byte[2];
                byte csum = 0;
                for (int i = 0; i < 2; i++)
                {
                    data[i] = (byte)(value >> (i * 8));
                    csum += data[i];
                }
                // 0x57 = 0x06 + 0x51, plus the two value bytes. Only the low 16 bits of value are
                // sent, with a single attempt.
                LoLevelSend(new byte[] { 0x06, addr, 0x51, data[0], data[1], (byte)(0x57+addr+csum) }, 6);
            }
            catch { }
        }

        /// <summary>
        /// パラメータ更新
        /// </summary>
        public void Adjust_6f(byte no, int value)
        {
            try
            {
                byte[] data = new byte[4];
                byte csum = 0;
                for (int i = 0; i < 4; i++)
                {
                    data[i] = (byte)(value >> (i * 8));
                    csum += data[i];
                }
                // 0x7a = 0x0a + 0x6f + 0x01; no is the parameter number within category 1.
                LoLevelSend(new byte[] { 0x0a, addr, 0x6f, 0x01, no, data[0], data[1], data[2], data[3], (byte)(0x7a+no+addr+csum) });
            }
            catch { }
        }

        /// <summary>
        /// 調整値を読む
        /// </summary>
        public void AdjustValue_Read(ref int[] values)
        {
            try
            {
                // 0x59 = 0x06 + 0x4f + 0x01 + 0x03. Each read is separate, so a failure leaves
                // only its own slot of values unchanged.
                byte[] rcv = LoLevelSend(new byte[] { 0x06, addr, 0x4f, 0x01, 0x03, (byte)(0x59+addr) });
                values[0] = getArray2Data32(rcv, 5);
            }
            catch { }

            try
            {
                // 0x5c = 0x06 + 0x4f + 0x01 + 0x06.
                byte[] rcv = LoLevelSend(new byte[] { 0x06, addr, 0x4f, 0x01, 0x06, (byte)(0x5c+addr) });
                values[1] = getArray2Data32(rcv, 5);
            }
            catch { }
        }

        public void Adjust_Confirm()
        {
            try
            {
                // 0xb9 = 0x05 + 0x0a + 0xaa.
                LoLevelSend(new byte[] { 0x05, addr, 0x0a, 0xaa, (byte)(0xb9+addr) });
            }
            catch (Exception)
            {

            }
        }

        public void SetCmd23(uint val)
        {
            try
            {
                byte[] buf = { 0x06, addr, 0x23, 0x00, 0x00, 0x00 };
                buf[3] = (byte)(val & 0xFF);
                buf[4] = (byte)((val >> 8) & 0xFF);
                // buf[5] is still zero when summed, so the checksum is the sum of the first five
                // bytes. Only the low 16 bits of val are sent.
                buf[5] = (byte)(buf[0] + buf[1] + buf[2] + buf[3] + buf[4] + buf[5]);
                LoLevelSend(buf);
            }
            catch (Exception)
            {

            }
        }

        public int IsExitLog()
        {
            var rcv = Send(new byte[] { addr, 0x4c, 0x02 });

            // Byte 3 of the reply is returned. Exceptions from Send propagate.
            return rcv[3];
        }

        public void MonSetParameter(int no, int val)
        {
            try
            {
                // The parameter value goes out as four little-endian bytes after the parameter
                // number.
                Send(new byte[] { addr, 0x4c, 0x10, (byte)no, (byte)val, (byte)(val >> 8), (byte)(val >> 16), (byte)(val >> 24) });
            }
            catch (Exception) { }
        }

        public void MonStart(int mode, int wait)
        {
            // Stored for MonRead_task, which steps its timestamps by mon_wait.
            mon_mode = mode;
            mon_wait = wait;

            MonSetParameter(0, mode);
            MonSetParameter(1, wait);

            try
            {
                if (mode == 0)
                    Send(new byte[] { addr, 0x4c, 0x04 });
                else
                    Send(new byte[] { addr, 0x4c, 0x03 });
            }
            catch (Exception) { }
        }

        public void MonEnd()
        {
            try
            {
                Send(new byte[] { addr, 0x4c, 0x05 });
            }
            catch (Exception) { }
        }

        Task monReader = null;

        /// <summary>
        /// A new read starts only when none is running; monReader is cleared at the end of
        /// MonRead_task.
        /// </summary>
        public async void MonRead(MonDatas dst)
        {
            if(monReader == null)
            {
                monReader = Task.Run(() => { MonRead_task(dst); });
                await monReader;
            }
        }

        public void MonRead_task(MonDatas dst)
        {
            dst.Clear();

            try
            {
                var rcv = Send(new byte[] { addr, 0x4c, 0x00 });
                // Header layout: total sample count as 16 bits at byte 3, samples per block at
                // byte 7, bytes per sample at byte 8, device tick interval at byte 9.
                int total_count = getArray2Data16(rcv, 3);
                int one_count = rcv[7];
                int cell_length = rcv[8];
                int interval = rcv[9];
                int time = 0;
                int time_T = 0;
                int now_pos = 0;
                int last_spd = 0;

                // Integer division drops a trailing partial block; one_count of 0 throws and ends
                // the read like any other failure.
                for (int i = 0; i < total_count / one_count; i++)
                {
                    // Requests block i, with the block index sent as two little-endian bytes.
                    var rcv_mon = Send(new byte[] { addr, 0x4c, 0x20, (byte)i, (byte)(i >> 8) } );
                    for (int j = 0; j < one_count; j++)
                    {
                        Task.Delay(0);
                        // Sample j starts at j*cell_length+3, after the reply's length, address
                        // and command bytes. now_pos is carried by ref and last_spd passes the
                        // previous speed, so decoding depends on the order of samples.
                        MonData md = new MonData(time, rcv_mon, j * cell_length + 3, ref now_pos, last_spd);
                        dst.Add(md);
                        last_spd = md.SpeedPls;

                        // The time is rounded up to a multiple of interval. Example: mon_wait 3
                        // and interval 2 give targets 3, 6, 9 and times 4, 6, 10. The first sample
                        // has time 0.
                        time_T += mon_wait;
                        while (time < time_T)
                        {
                            time += interval;
                        };

                        // Progress percentage. Example: total_count 200, one_count 50, i 1, j 10
                        // gives 60.
                        MonReading?.Invoke((i * one_count + j) * 100 / total_count);
                    }
                }

                dst.Parameter = new SavedData(ReadData_From_Driver());
                dst.ReadDate = DateTime.Now;
            }
            catch(Exception)
            {

            }

            // Runs after success or failure, so the driver is told to stop and listeners get 100%
            // and the exit event either way.
            MonEnd();

            MonReading?.Invoke(100);
            ExitMonRead?.Invoke();

            monReader = null;
        }

        /// <summary>
        /// Both events start with empty handlers, so raising them needs no subscriber.
        /// </summary>
        public event Action<int> MonReading = (a) => { };
        public event Action ExitMonRead = () => { };
    }
}
