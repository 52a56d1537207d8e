/*
 * Defines a card that parses a two-character rank-suit code, plays a tweened flip that reveals its
 * face, and drives two highlight particle systems. The code is stored by SetCard first, and
 * FlipCard later turns it into the sprite name. The card's selected flag marks it as already
 * flipped, so each card animates only once until that flag is reset elsewhere.
 */
using Casino;
using UnityEngine;
using DG.Tweening;

namespace BaCay
{
    public class BCCard : CasinoCard
    {
        [SerializeField]
        protected ParticleSystem FirstLightCircleParticle;
        [SerializeField]
        protected ParticleSystem SecondLightCircleParticle;

        public override string RANKS
        {
            get { return "23456789TJQKA"; }
        }

        public override string SUITS
        {
            get { return "schd"; }
        }

        /// <summary>
        /// The string must be exactly two characters, rank then suit: "As" gives Rank 'A' and Suit
        /// 's'. Any other length returns false and leaves the card unchanged. Only the stored
        /// values change here; the sprite is updated later, in FlipCard.
        /// </summary>
        public override bool SetCard(string rankSuit)
        {
            char[] rankSuitPair = rankSuit.ToCharArray();
            if (rankSuitPair.Length == 2)
            {
                Rank = rankSuitPair[0];
                Suit = rankSuitPair[1];
                return true;
            }
            else
                return false;

        }

        /// <summary>
        /// The sequence turns the card edge-on (+90° Y, +30° Z) in 0.2, swaps the sprite at that
        /// midpoint while the face is hidden, then turns back in 0.2. The 0.4 result is returned
        /// even when no flip starts, so callers can always wait that long.
        /// </summary>
        public float FlipCard()
        {
            if (!isSelected)
            {
                isSelected = true;
                // The starting rotation is captured before tweening so both the return tween and
                // the final snap target the original orientation.
                Vector3 cachedLocalRotate = new Vector3(transform.localRotation.eulerAngles.x, transform.localRotation.eulerAngles.y, transform.localRotation.eulerAngles.z);
                Sequence animCardFlip = DOTween.Sequence();

                animCardFlip.Append(transform.DOLocalRotate(cachedLocalRotate + new Vector3(0f, 90f, 30f), 0.2f))
                    .Append(transform.DOLocalRotate(cachedLocalRotate + new Vector3(0f, 0f, 0f), 0.2f))
                    .InsertCallback(0.2f, () =>
                    {
                        SpriteName = GetRankSuit();
                    })
                    .InsertCallback(0.4f, () =>
                    {
                        // Return local rotate euler angle because on Append() method it changed axis
                        transform.localRotation = Quaternion.Euler(cachedLocalRotate);
                    });
            }
            return 0.4f;
        }

        public void HighLight()
        {
            FirstLightCircleParticle.Play();
            SecondLightCircleParticle.Play();
        }

        /// <summary>
        /// Stop halts emission, and Clear also removes particles that are still alive, so the glow
        /// disappears at once.
        /// </summary>
        public void RemoveHighLight()
        {
            FirstLightCircleParticle.Stop();
            FirstLightCircleParticle.Clear();
            SecondLightCircleParticle.Stop();
            SecondLightCircleParticle.Clear();
        }
    }
}
