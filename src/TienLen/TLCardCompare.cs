/*
 * Orders cards ascending by rank code and, on equal rank, by suit code, so threes come first and
 * deuces last.
 */
using System.Collections.Generic;

namespace TienLen
{
    public class TLCardCompare : IComparer<TLCard> {
        public int Compare(TLCard pa, TLCard pb) {
            int result = pa.RankCode - pb.RankCode;
            if (result != 0) {
                return result;
            }
            return pa.SuitCode - pb.SuitCode;
        }
    }
}
