/*
 * Manages the chip stacks in front of each seat and a pooled burst of chips for payouts. Each
 * chipContainerScipts entry is one seat's stack, indexed by local position, and the forwarding
 * methods set its value and visibility. ReturnWinChip instead draws loose chips from chipSpawn and
 * tweens them. Subclasses supply GetCasinoLocalPosition and may override RepaintChip and
 * RemoveAllChip.
 */
using DG.Tweening;
using UnityEngine;

namespace Casino
{
    public abstract class CasinoChipController : MonoBehaviour {
        public CasinoChipSpawn chipSpawn;
        [SerializeField] protected CasinoChipContainer[] chipContainerScipts;

        protected abstract GameScene GameScene { get; }

        public abstract int GetCasinoLocalPosition(Sfs2X.Entities.User user);

        public void HideAllChip() {
            for(int i = 0; i < chipContainerScipts.Length; i++) {
                chipContainerScipts[i].SetAvtive(false);
            }
        }

        /// <summary>
        /// Spends 3 seconds in two halves. In the first 1.5 s, 25 pooled chips each get a random
        /// sprite and burst out to a random local offset with an overshooting OutBack ease; in the
        /// next 1.5 s all fly in world space to returnPoint. The tweens are inserted at fixed times
        /// 0 and 1.5 so every chip moves together, and 3 is returned so callers can time what
        /// follows.
        /// </summary>
        public float ReturnWinChip(Vector3 returnPoint) {
            float returnTime = 3;
            Sequence seq = DOTween.Sequence();
            for(int i = 0; i < 25; i++) {
                GameObject chip = chipSpawn.GetPooledObject();
                // Random.Range with ints excludes the upper bound, so this picks chip_1 to chip_6.
                chip.GetComponent<UISprite>().spriteName = "chip_" + Random.Range(1, 7);
                chip.SetActive(true);
                Vector3 pos = new Vector3(CasinoUtils.RandomAxis(), CasinoUtils.RandomAxis(), 0);

                seq.Insert(0, chip.transform.DOLocalMove(pos, returnTime / 2, false).SetEase(Ease.OutBack));
                seq.Insert(returnTime / 2, chip.transform.DOMove(returnPoint, returnTime / 2, false));
            }

            return returnTime;
        }

        // ------
        // Chip Container
        // ------
        public void SetChipValue(int localPosition, int value) {
            chipContainerScipts[localPosition].ChipValue = value;
        }

        public void AddChipValue(int localPosition, int value) {
            // Adds to the seat's current value instead of replacing it.
            chipContainerScipts[localPosition].ChipValue += value;
        }

        public void RepaintChip(int localPosition, bool isRandomColor = false) {
            chipContainerScipts[localPosition].RepaintChipValue(isRandomColor);
        }

        public void SetActive(int localPosition, bool isActive) {
            chipContainerScipts[localPosition].SetAvtive(isActive);
        }

        public CasinoChipContainer GetContainer(int localposition) {
            return chipContainerScipts[localposition];
        }

        // ------
        // Virtual
        // ------
        public virtual void RepaintChip() {
        }

        /// <summary>
        /// The default clears each seat's stack; subclasses may override it.
        /// </summary>
        public virtual void RemoveAllChip() {
            for(int i = 0; i < chipContainerScipts.Length; i++) {
                chipContainerScipts[i].SetEmpty();
            }
        }
    }
}
