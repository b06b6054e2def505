// Stand-in for the Small Basic library: named arrays shared by the whole program.
using System.Collections.Generic;

namespace Microsoft.SmallBasic.Library
{
    public static class Array
    {
        private static readonly Dictionary<string, Dictionary<string, Primitive>> arrays =
            new Dictionary<string, Dictionary<string, Primitive>>();

        public static void SetValue(Primitive arrayName, Primitive index, Primitive value)
        {
            lock (arrays)
            {
                if (!arrays.TryGetValue(arrayName.ToString(), out Dictionary<string, Primitive> array))
                {
                    arrays[arrayName.ToString()] = array = new Dictionary<string, Primitive>();
                }
                array[index.ToString()] = value;
            }
        }

        /// <summary>The stored value, or an empty Primitive for an index never set.</summary>
        public static Primitive GetValue(Primitive arrayName, Primitive index)
        {
            lock (arrays)
            {
                Primitive value = default(Primitive);
                if (arrays.TryGetValue(arrayName.ToString(), out Dictionary<string, Primitive> array))
                {
                    array.TryGetValue(index.ToString(), out value);
                }
                return value;
            }
        }
    }
}
