/*
 * Random helper for Lieng effects that returns a signed axis value.
 */
using UnityEngine;
using Sfs2X.Entities.Data;

namespace Lieng {
	public class LiengUtils : MonoBehaviour {

		public static float RandomAxis()
		{
			// The integer overload of Range returns 0 to 69, and the sign is flipped half the
			// time, so results run from -69 to 69.
			float rX = Random.Range (0, 70);
			int isPlus = Random.Range (0, 2);
			if (isPlus == 0) {
				return rX;
			} else
				return -rX;
		}

	}
}
