/*
 * Plain data holder of an integer index with integer start and stop values.
 */
using System;

namespace CtgStreaming
{
    public class Step
    {
        public int Index { get; set; }
        public int Start { get; set; }
        public int Stop { get; set; }
    }
}
