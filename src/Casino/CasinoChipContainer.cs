/*
 * Holds one stack of chips on the table. ChipValue is the true amount, while showValue is the
 * displayed number that FixedUpdate steps toward it one decimal place at a time. Chip objects come
 * from a CasinoChipSpawn pool and sit under chipGrid. AddChip and MoveAllChipTo fly chips between
 * containers and credit the value when they land, while RepaintChipValue and GenerateChipAt turn a
 * value into a small number of chip sprites. RemoveAllChip returns chips to the pool, and with
 * auto repaint on, an overfull grid is rebuilt.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;

namespace Casino
{
    public class CasinoChipContainer : MonoBehaviour
    {
        [SerializeField]
        private int _chipValue = 0;
        [SerializeField]
        private bool _autoRepaintChip = false;

        /// <summary>
        /// Displayed amount, eased toward ChipValue in FixedUpdate. The label and background are
        /// hidden while it is zero.
        /// </summary>
        public int showValue;

        public UILabel chipValueLabel;
        public UISprite chipValueBackground;
        public UIChipGrid chipGrid;
        public CasinoChipSpawn chipSpawn;
        [SerializeField]
        private int _maxChildCount = 10;


        public int ChipValue
        {
            get
            {
                return _chipValue;
            }
            set
            {
                _chipValue = value;
            }
        }

        public string ShowValueFormat
        {
            get
            {
                return Joker2XUtils.FormatChip(showValue);
            }
        }

        // Use this for initialization
        void Start()
        {

        }

        public void SetAvtive(bool isAcvtive)
        {
            gameObject.SetActive(isAcvtive);
        }

        /// <summary>
        /// Gives every chip in the grid the same sprite, chip_ followed by the index passed.
        /// </summary>
        public void SetChipSprite(int localIndex)
        {
            foreach (Transform chip in chipGrid.GetChildList())
            {
                chip.GetComponent<UISprite>().spriteName = "chip_" + localIndex;
            }

        }

        /// <summary>
        /// Returns all chips to the pool, zeroes the value and hides the container.
        /// </summary>
        public void SetEmpty()
        {
            RemoveAllChip(true);
            SetAvtive(false);
        }

        /// <summary>
        /// Chips fly to the grid 0.1 seconds apart, and each is reparented when its tween ends. The
        /// value is added only when the last chip lands, or at once when there is no chip.
        /// </summary>
        public float AddChip(List<Transform> chips, int plusValue = 0)
        {
            Sequence sequence = DOTween.Sequence();

            for (int i = 0; i < chips.Count; i++)
            {
                float delay = 0.1f * i;
                Transform chip = chips[i];
                Tweener tweener = chip.DOMove(chipGrid.transform.position, UIChipGrid.moveTime).SetDelay(delay);
                if (i == chips.Count - 1)
                {
                    tweener.OnComplete(delegate ()
                    {
                        // Only the last chip's landing repositions the grid and credits the value.
                        chip.SetParent(chipGrid.transform);
                        chipGrid.Reposition();
                        ChipValue += plusValue;

                    });
                }
                else
                {
                    tweener.OnComplete(delegate ()
                    {
                        chip.SetParent(chipGrid.transform);

                    });
                }
            }
            // With no chip to move, the value is credited at once.
            if (chips.Count == 0)
            {
                ChipValue += plusValue;
            }
            // The returned time covers only the stagger, 0.1 seconds per chip (5 chips give 0.5),
            // not the UIChipGrid.moveTime flight.
            return chips.Count * 0.1f;
        }

        /// <summary>
        /// Rebuilds the grid from ChipValue using the same count and sprite rule as GenerateChipAt.
        /// </summary>
        public void RepaintChipValue(bool isRandomColor = false)
        {
            RemoveAllChip();

            int divisor = 1;
            int localIndex = 0;
            while (ChipValue >= 10 * divisor)
            {
                divisor *= 10;
                localIndex += 1;
            }
            int quotient = ChipValue / divisor;

            if (quotient != 0)
            {
                if (quotient >= 10 || ChipValue <= 1000)
                {
                    quotient = 1;
                }
                quotient = Mathf.Max(1, quotient / 2);
            }

            for (int i = 0; i < quotient; i++)
            {
                GameObject chipObject = chipSpawn.GetPooledObject();
                chipObject.SetActive(true);
                chipObject.transform.SetParent(chipGrid.transform);
                chipGrid.Reposition();

                // SetChipSprite restyles every chip already in the grid on each pass, so all chips
                // end up with the sprite chosen on the last pass.
                if (isRandomColor)
                {
                    SetChipSprite(UnityEngine.Random.Range(1, 7));
                }
                else
                {
                    SetChipSprite(localIndex % 6 + 1);
                }
            }
            SetAvtive(true);
        }

        /// <summary>
        /// The loop finds the largest power of ten not above the value: localIndex is its exponent
        /// and quotient the leading digit. Values up to 1000 give one chip; larger values give half
        /// the leading digit, at least one. Example: 5000 gives divisor 1000, localIndex 3 and
        /// quotient 5, so 2 chips with sprite chip_4; 800 gives one chip_3; 0 gives none.
        /// </summary>
        public List<Transform> GenerateChipAt(Vector3 position, int value)
        {
            List<Transform> chips = new List<Transform>();
            int divisor = 1;
            int localIndex = 0;
            while (value >= 10 * divisor)
            {
                divisor *= 10;
                localIndex += 1;
            }
            int quotient = value / divisor;
            if (quotient != 0)
            {
                if (quotient >= 10 || value <= 1000)
                {
                    quotient = 1;
                }
                quotient = Mathf.Max(1, quotient / 2);
            }

            for (int i = 0; i < quotient; i++)
            {
                GameObject chipObject = chipSpawn.GetPooledObject();
                // Pooled chips come back inactive, so each is activated here. The chips keep their
                // pool parent until AddChip reparents them on landing.
                chipObject.SetActive(true);
                chipObject.transform.position = position;
                chipObject.GetComponent<UISprite>().spriteName = "chip_" + (localIndex % 6 + 1);
                chips.Add(chipObject.transform);
            }
            return chips;
        }

        /// <summary>
        /// Snaps every chip in the grid to the given point and flies the chips back, without
        /// changing the value.
        /// </summary>
        public void DoAnimationMoveChip(Vector3 position)
        {
            foreach (Transform chipTransfrom in chipGrid.GetChildList())
            {
                // Stops any running tween first so it cannot carry on after the jump.
                chipTransfrom.DOKill();
                chipTransfrom.position = position;
            }
            AddChip(chipGrid.GetChildList());

        }

        /// <summary>
        /// Chips go back to the pool when one is set, and are destroyed otherwise. The value is
        /// kept unless isResetValue is true.
        /// </summary>
        public void RemoveAllChip(bool isResetValue = false)
        {
            foreach (Transform child in chipGrid.GetChildList())
            {
                if (chipSpawn == null)
                {
                    NGUITools.Destroy(child);
                }
                else
                {
                    chipSpawn.ReturnPooledObject(child.gameObject);
                }
            }
            if (isResetValue)
            {
                ChipValue = 0;
            }
        }

        public float MoveAllChipTo(CasinoChipContainer chipContanier)
        {
            // The target gains the value only when its last chip lands, or at once when there is
            // no chip to move, while this side is zeroed at once.
            float time = chipContanier.AddChip(chipGrid.GetChildList(), ChipValue);
            ChipValue = 0;
            return time;
        }

        /// <summary>
        /// Each step moves showValue by the largest power of ten below the gap, so it never
        /// overshoots. Example: from 0 toward 1234 it goes 1000, 1100, 1200, 1210, 1220, 1230, then
        /// 1231 to 1234 by ones.
        /// </summary>
        void FixedUpdate()
        {
            if (showValue != ChipValue)
            {
                int divisor = 1;
                for (int gap = Mathf.Abs(ChipValue - showValue); gap > 10 * divisor; divisor *= 10)
                    ;
                if (showValue < ChipValue)
                {
                    showValue += divisor;
                }
                else
                {
                    showValue -= divisor;
                }
            }

            if (_autoRepaintChip)
            {
                if ((chipGrid.transform.childCount > _maxChildCount))
                {
                    RepaintChipValue();
                }
            }

            if (showValue == 0)
            {
                chipValueLabel.enabled = chipValueBackground.enabled = false;
            }
            else
            {
                chipValueLabel.enabled = chipValueBackground.enabled = true;
            }
        }
    }
}
