/*
 * Collects the samples of one monitor read, with that read's parameters and time.
 */
using System;
using System.Collections.Generic;

namespace D6180
{
    /// <summary>
    /// 1回の読み出しで得たモニタのサンプル
    /// </summary>
    public class MonDatas : List<MonData>
    {
        public SavedData Parameter;
        public DateTime ReadDate;
    }
}
