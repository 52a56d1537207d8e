/*
 * Lieng card that reads two-character rank-suit codes, flips face up with a DOTween rotation, and
 * turns its sprite to a fan angle either animated or at once.
 */
using UnityEngine;
using DG.Tweening;
using Casino;

namespace Lieng {
	public class LiengCard : CasinoCard {

		public override string RANKS {
			get {
				return "A23456789TJQK";
			}
		}

		public override string SUITS {
			get {
				return "schd";
			}
		}

		public void SetOpenCard(string rankSuit) {
			SpriteName = rankSuit;
		}
			
		/// <summary>
		/// Only a two-character code is accepted, with the first character as rank and the second
		/// as suit, so "Ks" gives rank 'K' and suit 's'; any other length returns false and leaves
		/// the card unchanged.
		/// </summary>
		public override bool SetCard(string rankSuit)
		{
			char[] chars = rankSuit.ToCharArray ();
			if (chars.Length == 2) {
				Rank = chars [0];
				Suit = chars [1];
				return true;
			}
			return false;
		}

		public void FlipCard() {
			// isSelected is set before the animation starts, so repeated calls do nothing and the
			// card flips only once.
			if(!isSelected) {
				isSelected = true;
				Vector3 cachedLocalRotate = new Vector3(transform.localRotation.eulerAngles.x,transform.localRotation.eulerAngles.y,transform.localRotation.eulerAngles.z);
				Sequence mySequence = DOTween.Sequence();
				// The card turns 90 degrees on y over 0.2 s and swaps to its face sprite at that
				// edge-on moment. It then turns back over 0.2 s and snaps to the cached rotation
				// at 0.4 s.
				mySequence.Append(transform.DOLocalRotate(cachedLocalRotate + new Vector3(0,90,30),0.2f))
					.Append(transform.DOLocalRotate(cachedLocalRotate + Vector3.zero,0.2f)).InsertCallback(0.2f,()=>{SpriteName= GetRankSuit();})
						.InsertCallback(0.4f,() => {transform.localRotation = Quaternion.Euler(cachedLocalRotate);});
			}
		}

		public void CalculateCardSmooth(float zEulerRotate)
		{
			// The tween is tagged with the shared card animation id so it can be addressed by that
			// id.
			sprite.transform.DOLocalRotate(new Vector3(0,0,zEulerRotate),0.3f).SetEase(Ease.OutBack).SetId(CasinoConstant.DOTTWEEN_ANI_CARD_ID);
		}

		public void CalculateCardNormal(float zEulerRotate)
		{
			sprite.transform.eulerAngles = new Vector3(0,0,zEulerRotate);
		}
	}
}
