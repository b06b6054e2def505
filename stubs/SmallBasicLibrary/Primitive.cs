// Stand-in for the Small Basic library: the one value type every program value is held in.
using System.Globalization;

namespace Microsoft.SmallBasic.Library
{
    /// <summary>Handler of a window or button event.</summary>
    public delegate void SmallBasicCallback();

    /// <summary>
    /// A text or a number. A Primitive never set is empty. Comparisons give "True" or "False".
    /// </summary>
    public struct Primitive
    {
        private readonly string value;

        private Primitive(string value)
        {
            this.value = value;
        }

        public static implicit operator Primitive(string value)
        {
            return new Primitive(value);
        }

        public static implicit operator Primitive(int value)
        {
            return new Primitive(value.ToString(CultureInfo.InvariantCulture));
        }

        internal static Primitive FromBoolean(bool value)
        {
            return new Primitive(value ? "True" : "False");
        }

        private bool TryNumber(out decimal number)
        {
            return decimal.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number);
        }

        /// <summary>The value as a number, 0 when it is not one.</summary>
        internal float Number
        {
            get { return TryNumber(out decimal number) ? (float)number : 0; }
        }

        public override string ToString()
        {
            return value ?? "";
        }

        /// <summary>Numbers compare as numbers, anything else as text.</summary>
        private static int Compare(Primitive a, Primitive b)
        {
            if (a.TryNumber(out decimal x) && b.TryNumber(out decimal y))
            {
                return x.CompareTo(y);
            }
            return string.CompareOrdinal(a.ToString(), b.ToString());
        }

        public static Primitive operator ==(Primitive a, Primitive b)
        {
            return FromBoolean(Compare(a, b) == 0);
        }

        public static Primitive operator !=(Primitive a, Primitive b)
        {
            return FromBoolean(Compare(a, b) != 0);
        }

        public static Primitive operator <(Primitive a, Primitive b)
        {
            return FromBoolean(Compare(a, b) < 0);
        }

        public static Primitive operator >(Primitive a, Primitive b)
        {
            return FromBoolean(Compare(a, b) > 0);
        }

        /// <summary>Adds two numbers; joins anything else as text.</summary>
        public static Primitive operator +(Primitive a, Primitive b)
        {
            if (a.TryNumber(out decimal x) && b.TryNumber(out decimal y))
            {
                return new Primitive((x + y).ToString(CultureInfo.InvariantCulture));
            }
            return new Primitive(a.ToString() + b.ToString());
        }

        public static Primitive op_And(Primitive a, Primitive b)
        {
            return FromBoolean(ConvertToBoolean(a) && ConvertToBoolean(b));
        }

        public static bool ConvertToBoolean(Primitive value)
        {
            return value.value == "True";
        }
    }
}
