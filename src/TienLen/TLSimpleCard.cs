/*
 * Holds a card as a rank code and a suit code; GetRankSuit turns them into two characters by
 * indexing RANKS and SUITS.
 */
using UnityEngine;

namespace TienLen
{
	public class TLSimpleCard {
        /// <summary>
        /// Rank codes run from 0 for '3' up to 12 for '2'.
        /// </summary>
        public const string RANKS = "3456789TJQKA2";
        public const string SUITS = "scdh";
        
        private int _rankCode = 0;
        private int _suitCode = 0;
    
        public TLSimpleCard (int rankCode, int suitCode)
        {
            _rankCode = rankCode;
            _suitCode = suitCode;
        }
        
        public int RankCode {
            get	{
                return _rankCode;
            }
        }
        
        public int SuitCode {
            get	{
                return _suitCode;
            }
        }

        public string GetRankSuit ()
        {
            // Adding string.Empty makes this string concatenation rather than char addition; codes
            // outside the strings throw IndexOutOfRangeException.
            return RANKS[_rankCode] + string.Empty + SUITS[_suitCode];
        } 
    }
}
