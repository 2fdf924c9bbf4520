/*
 * Records the branch service returns, each holding an nsuk integer and a number string.
 */
using System;

namespace Midanex.Service.Branch
{
    [Serializable]
    public class counterLight
    {
        public int nsuk { get; set; }
        public string termNo { get; set; }
    }

    [Serializable]
    public class tellerLight
    {
        public int nsuk { get; set; }
        public string tellerNo { get; set; }
    }
}
