// Stand-in for the Small Basic library: text operations.
namespace Microsoft.SmallBasic.Library
{
    public static class Text
    {
        public static Primitive StartsWith(Primitive text, Primitive subText)
        {
            return Primitive.FromBoolean(text.ToString().StartsWith(subText.ToString(), System.StringComparison.Ordinal));
        }

        public static Primitive EndsWith(Primitive text, Primitive subText)
        {
            return Primitive.FromBoolean(text.ToString().EndsWith(subText.ToString(), System.StringComparison.Ordinal));
        }
    }
}
