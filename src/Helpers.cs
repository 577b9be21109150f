using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Report
{
    public static class Helpers
    {
        /// <summary>
        /// Joins the ranges with commas into strings of at most 255 characters each, keeping the
        /// input order. A range longer than 255 on its own is still returned whole as one chunk.
        /// Empty input yields no chunks.
        /// </summary>
        public static IEnumerable<string> GetChunks(IEnumerable<string> ranges)
        {
            var sb = new StringBuilder(255);
            foreach (var range in ranges)
            {
                if (sb.Length > 0)
                {
                    // The +1 counts the comma that would go before this range.
                    if (sb.Length + range.Length + 1 > 255)
                    {
                        yield return sb.ToString();
                        sb.Clear();
                    }
                    else
                    {
                        sb.Append(",");
                    }
                }
                sb.Append(range);
            }
            if (sb.Length > 0)
            {
                yield return sb.ToString();
            }
        }
    }
}
