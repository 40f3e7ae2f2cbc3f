namespace D6180
{
    /// <summary>
    /// モニタの1サンプル
    /// </summary>
    public class MonData
    {
        public int Time { get; }
        public int Position { get; }
        public int SpeedPls { get; }

        /// <summary>
        /// The sample at rcv[offset] is the signed 16-bit change of speed from the previous sample;
        /// speed is in pulses per sampling period and adds up into now_pos.
        /// </summary>
        public MonData(int time, byte[] rcv, int offset, ref int now_pos, int last_spd)
        {
            Time = time;
            SpeedPls = last_spd + Connecter.getArray2Data16(rcv, offset);
            now_pos += SpeedPls;
            Position = now_pos;
        }
    }
}
