/*
 * Orders cards ascending by rank, then by suit within a rank, so after sorting the last card is
 * the highest.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SouthernPoker;
public class OfflineCardCompare : IComparer<OfflineCard>
{
	public OfflineCardCompare ()
	{
	}
		#region IComparer implementation
		public int Compare (OfflineCard pa, OfflineCard pb)
		{
			int result = pa.getRank () - pb.getRank ();
			if (result != 0) {
				return result;
			}
			return pa.getSuit () - pb.getSuit ();
		}
		#endregion
}
