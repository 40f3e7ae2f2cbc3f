/*
 * Describes one parameter: its raw value as stored on the driver, its limits, and a
 * DataSegmentUnit that converts between raw and displayed numbers. Only Value is written by
 * XmlSerializer; everything else is marked XmlIgnore.
 */
using System;
using System.Xml.Serialization;

namespace D6180
{
    [Serializable]
    public class DataSegment
    {
        [XmlIgnore]
        public string Name;
        public double Value;
        [XmlIgnore]
        public double Min;
        [XmlIgnore]
        public double Max;
        [XmlIgnore]
        public bool NeedConvert;
        [XmlIgnore]
        public bool CanInverse;
        [XmlIgnore]
        public bool Visible { get; set; } = true;
        [XmlIgnore]
        private DataSegmentUnit SegmentUnit;
        [XmlIgnore]
        public string Unit { get { return SegmentUnit.Unit; } }
        [XmlIgnore]
        public string format { get { return SegmentUnit.ViewFomat; } }

        /// <summary>
        /// Parameterless constructor for XmlSerializer; it gives a unit with scale 1/1 and a null
        /// Unit and format.
        /// </summary>
        public DataSegment()
        {
            SegmentUnit = new DataSegmentUnit();
        }

        public DataSegment(string name, double value, double min, double max, bool can, DataSegmentUnit dsu)
        {
            Name = name;
            Value = value;
            Min = min;
            Max = max;
            SegmentUnit = dsu;
            CanInverse = can;
        }

        public override string ToString()
        {
            // Shows the display value, then the raw value in parentheses, then the unit.
            return $"{ViewValue}({Value}) {Unit}";
        }

        [XmlIgnore]
        public double ViewValue { 
            get
            {
                return SegmentUnit.ToInverse(Value);
            }
            set
            {
                Value = SegmentUnit.ToConvert(value);
            }
        }

        [XmlIgnore]
        public double ViewMin
        {
            get
            {
                return SegmentUnit.ToInverse(Min);
            }
            set
            {
                Min = SegmentUnit.ToConvert(value);
            }
        }

        [XmlIgnore]
        public double ViewMax
        {
            get
            {
                return SegmentUnit.ToInverse(Max);
            }
            set
            {
                Max = SegmentUnit.ToConvert(value);
            }
        }

        [XmlIgnore]
        public bool IsRange
        {
            get
            {
                // Bounds are inclusive and compared in raw units.
                if(Value < Min) { return false; }
                if(Value > Max) { return false; }
                return true;
            }
        }

        /// <summary>
        /// Checks a display value against the limits after converting it to raw units, without
        /// storing it.
        /// </summary>
        public bool TryViewValueRange(double val)
        {
            double chk = SegmentUnit.ToConvert(val);

            if (chk < Min) { return false; }
            if (chk > Max) { return false; }

            return true;
        }
    }

    /// <summary>
    /// The raw value equals the display value times Multiplication divided by Division. The int
    /// fields are multiplied by a double, so no integer division takes place.
    /// </summary>
    public class DataSegmentUnit
    {
        public string ViewFomat;
        public string Unit;
        public int SignificantDigit;
        public int Multiplication = 1;
        public int Division = 1;

        public DataSegmentUnit() { }

        public DataSegmentUnit(string u, string format, int sd = 0, int mul = 1, int div = 1)
        {
            ViewFomat = format;
            Unit = u;
            SignificantDigit = sd;
            Multiplication = mul;
            Division = div;
        }

        public override string ToString()
        {
            return ViewFomat ?? "";
        }

        public double ToConvert(double val)
        {
            // Raw values are rounded to whole numbers. Math.Round defaults to round-half-to-even,
            // so 24.5 becomes 24.
            return Math.Round(val * Multiplication / Division, 0);
        }

        public double ToInverse(double val)
        {
            // Results are rounded to SignificantDigit decimals.
            return Math.Round(val * Division / Multiplication, SignificantDigit);
        }

        /// <summary>
        /// Changing the scale changes what ViewValue, ViewMin and ViewMax show for the same raw
        /// values.
        /// </summary>
        internal void UpdataUnit(int mul, int div)
        {
            Multiplication = mul;
            Division = div;
        }
    }
}
