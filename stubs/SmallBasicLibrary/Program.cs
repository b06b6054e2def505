// Stand-in for the Small Basic library: control of the running program.
using System.Threading;

namespace Microsoft.SmallBasic.Library
{
    public static class Program
    {
        /// <summary>Pauses the calling thread for the given number of milliseconds.</summary>
        public static void Delay(Primitive milliSeconds)
        {
            Thread.Sleep((int)milliSeconds.Number);
        }
    }
}
