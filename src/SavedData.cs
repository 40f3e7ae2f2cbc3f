using D6180.Properties;

namespace D6180
{
    /// <summary>
    /// ドライバーのカテゴリ8の全パラメータ
    /// </summary>
    public class SavedData
    {
        public DataSegment[] data;

        /// <summary>
        /// The driver holds each value as a 32-bit int, so the limits are those of int.
        /// </summary>
        public SavedData(double[] values)
        {
            data = new DataSegment[values.Length];
            for (int i = 0; i < values.Length; i++)
            {
                data[i] = new DataSegment(Resources.ResourceManager.GetString("ParameterName" + i, Resources.Culture),
                    values[i], int.MinValue, int.MaxValue, false, new DataSegmentUnit("", null));
            }
        }
    }
}
