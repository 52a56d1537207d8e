/*
 * Extends the shared avatar container with a dealer marker toggle and a fly-text effect that cuts
 * text to ten characters, then drifts it 70 units down while growing it to 1.2 scale over 2.5
 * seconds.
 */
using UnityEngine;
using DG.Tweening;
using Casino;

namespace Lieng {
	public class LiengAvatarContainer : CasinoAvatarContainer {
		public GameObject dealerSprite;

		public void ShowDealerSprite(bool isShow)
		{
			dealerSprite.SetActive(isShow);
		}

		public void FlyTextModified(string text)
		{
			flyTextLabel.gameObject.SetActive (true);
			if (text.Length > 10) {
				text = text.Substring (0, 10);
			}
			// Killing running tweens and resetting position and scale lets a new text restart the
			// motion from the origin instead of continuing an earlier one.
			flyTextLabel.transform.DOKill();
			flyTextLabel.transform.localPosition = Vector3.zero;
			flyTextLabel.transform.localScale = Vector3.one;
			flyTextLabel.text = text;
			flyTextLabel.transform.DOLocalMove (Vector3.zero + Vector3.down * 70f, 2.5f);
			flyTextLabel.transform.DOScale (Vector3.one * 1.2f, 2.5f);
		}
	}
}
