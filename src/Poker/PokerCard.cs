/*
 * Poker playing card built on the casino card base: it parses two-character rank-suit codes, swaps
 * its shown sprite and animates flips, tilts and highlights with DOTween. FlipCard runs its
 * animation only while isSelected is false, then sets it, and reveals the face by swapping the
 * sprite midway through the turn.
 */
using DG.Tweening;
using UnityEngine;

namespace Poker
{
	public class PokerCard : Casino.CasinoCard
	{
		public override string RANKS => "23456789TJQKA";

		public override string SUITS => "scdh";

		[SerializeField]protected ParticleSystem FirstLightCircleParticle, SecondLightCircleParticle;

		public Vector3 flipCardScale = Vector3.one * 0.7f;

		public override bool SetCard(string rankSuit)
		{
			char[] chars = rankSuit.ToCharArray();
			// Only exact two-character codes such as "Th" are taken, rank first and suit second;
			// any other length leaves the card unchanged and returns false.
			if (chars.Length == 2)
			{
				Rank = chars[0];
				Suit = chars[1];
				return true;
			}
			return false;
		}

		public void SetCardSprite(string rankSuit)
		{
			SpriteName = rankSuit;
		}

		public float FlipCard()
		{
			if (!isSelected)
			{
				isSelected = true;
				Vector3 oldEuler = new Vector3(transform.localRotation.eulerAngles.x, transform.localRotation.eulerAngles.y, transform.localRotation.eulerAngles.z);
					Sequence s = DOTween.Sequence();
					// At 0.2s the card is turned 90 degrees on Y and seen edge-on, so the sprite
					// swap there is hidden; scaling runs across the full 0.4s.
					s.Append(transform.DOLocalRotate(oldEuler + new Vector3(0, 90, 30), 0.2f, RotateMode.Fast))
					.Append(transform.DOLocalRotate(oldEuler + new Vector3(0, 0, 0), 0.2f, RotateMode.Fast))
					.Insert(0f, transform.DOScale(flipCardScale, 0.4f))
					.InsertCallback(0.2f, () =>
					{
						SpriteName = GetRankSuit();
					});
			}
			// Returns the animation length even when no flip ran.
			return 0.4f;
		}

		public void SetScale(Vector3 scaleVector)
		{
			transform.localScale = scaleVector;
		}

		public void CalculateFirstCardSmooth()
		{
			sprite.transform.DOLocalRotate(new Vector3(0, 0, 5), 0.3f).SetEase(Ease.OutBack).SetId(Casino.CasinoConstant.DOTTWEEN_ANI_CARD_ID);
		}

		public void CalculateSecondCardSmooth()
		{
			sprite.transform.DOLocalRotate(new Vector3(0, 0, -15), 0.3f).SetEase(Ease.OutBack).SetId(Casino.CasinoConstant.DOTTWEEN_ANI_CARD_ID);
		}

		public void CalculateFirstCardNormal()
		{
			// Instant versions of the tilts above, set in world rather than local rotation.
			sprite.transform.eulerAngles = new Vector3(0, 0, 5f);
		}

		public void CalculateSecondCardNormal()
		{
			sprite.transform.eulerAngles = new Vector3(0, 0, -15f);
		}

		public void HighLight()
		{
			FirstLightCircleParticle.Play();
			SecondLightCircleParticle.Play();
			sprite.color = Color.white;
		}

		public void RemoveHighLight(){
			FirstLightCircleParticle.Stop();
			FirstLightCircleParticle.Clear();
			SecondLightCircleParticle.Stop();
			SecondLightCircleParticle.Clear();
			// Grey dims the card; HighLight brings back white.
			sprite.color = Color.grey;
		}
	}
}
