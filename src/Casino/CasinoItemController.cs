/*
 * Plays the thrown gift effects between avatars. SendItem spawns the item's prefab under _panel at
 * the sender and flies it to the receiver in one second. OnCompleteItemMove then plays the hit
 * effect: a shake of the target, a particle burst for explosives, or the prefab's play animation.
 * Every spawned item is destroyed five seconds after it is sent, and RemoveAllItem clears whatever
 * is still under the panel.
 */
using DG.Tweening;
using UnityEngine;

namespace Casino
{
    public class CasinoItemController : MonoBehaviour
    {
        /// <summary>
        /// Animator state name that non-explosive items play on arrival.
        /// </summary>
        public const string PLAY = "play";
        [SerializeField] GameObject _panel;
        public CasinoItemController()
        {

        }

        /// <summary>
        /// Maps each item to its prefab path under Prefabs/Casino/Items; any value not listed falls
        /// back to the beer prefab.
        /// </summary>
        private static GameObject GetItemObject(CasinoEnum.CasinoGameToyItems item)
        {
            string prefabName = string.Empty;
            switch (item)
            {
                case  CasinoEnum.CasinoGameToyItems.BeerItem:
                    prefabName = "Prefabs/Casino/Items/BeerItem";
                    break;
                case CasinoEnum.CasinoGameToyItems.EggItem:
                    prefabName = "Prefabs/Casino/Items/EggItem";
                    break;
                case CasinoEnum.CasinoGameToyItems.Grenade:
                    prefabName = "Prefabs/Casino/Items/GrenadeItem";
                    break;
                case CasinoEnum.CasinoGameToyItems.Missile:
                    prefabName = "Prefabs/Casino/Items/MissileItem";
                    break;
                case CasinoEnum.CasinoGameToyItems.FlowerItem:
                    prefabName = "Prefabs/Casino/Items/FlowerItem";
                    break;
                case CasinoEnum.CasinoGameToyItems.HandItem:
                    prefabName = "Prefabs/Casino/Items/HandItem";
                    break;
                case CasinoEnum.CasinoGameToyItems.KissItem:
                    prefabName = "Prefabs/Casino/Items/KissItem";
                    break;
                default:
                    prefabName = "Prefabs/Casino/Items/BeerItem";
                    break;
            }
            return StaticPrefab.GetPrefab(prefabName);
        }

        public void SendItem(Transform from, Transform to, CasinoEnum.CasinoGameToyItems item)
        {
            Sequence itemSequence = DOTween.Sequence();
            // Shares the card animation id, so DOTween calls made by that id, such as Kill, also
            // act on item flights.
            itemSequence.SetId(CasinoConstant.DOTTWEEN_ANI_CARD_ID);

            GameObject go = NGUITools.AddChild(_panel, GetItemObject(item));
            // Starts at the sender's world position, copied as a value, so later moves of the
            // sender do not drag the item.
            go.transform.position = new Vector3(from.position.x, from.position.y, from.position.z);
            if (item == CasinoEnum.CasinoGameToyItems.Missile)
            {
                // Only the missile is turned to face its target; see RotateObject for how the 90
                // degree offset is applied.
                RotateObject(go, from.position, to.position, 90f);
            }


            itemSequence.Append(
               GetItemMoveType(go, to, item)
               .SetEase(Ease.Linear)
               .OnComplete(() =>
            {
                OnCompleteItemMove(go, to, item);

            }));
            // Destruction is scheduled apart from the tween, so the 1 s flight plus the hit effect
            // must finish within 5 s.
            Destroy(go, 5);
        }

        private void OnCompleteItemMove(GameObject go, Transform to, CasinoEnum.CasinoGameToyItems item)
        {
            // Kiss and egg shake the target's position and beer shakes its rotation, each for 1 s;
            // other items leave the target still.
            if(item == CasinoEnum.CasinoGameToyItems.KissItem|| item == CasinoEnum.CasinoGameToyItems.EggItem)
            {
                to.DOShakePosition(1f, 20f, 10, 90, true);
            }
            if (item == CasinoEnum.CasinoGameToyItems.BeerItem)
            {
                to.DOShakeRotation(1f, 20f, 20, 90);
            }
            // Explosives hide their own sprite and play the ParticleSystem on their first child,
            // so those prefabs need that child; every other item needs an Animator with a play
            // state.
            if (item == CasinoEnum.CasinoGameToyItems.Grenade || item == CasinoEnum.CasinoGameToyItems.Missile)
            {
                go.GetComponent<UI2DSprite>().enabled = false;
                go.transform.GetChild(0).GetComponent<ParticleSystem>().Play();
            }
            else
            {
                go.GetComponent<Animator>().Play(PLAY);
            }
        }

        private Tween GetItemMoveType(GameObject go,  Transform to,CasinoEnum.CasinoGameToyItems item)
        {
            Tween itemTween;
            // Grenade and egg travel in one hop 0.2 high, and every other item moves in a straight
            // line; both take 1 s, and the caller sets the linear ease.
            if (item == CasinoEnum.CasinoGameToyItems.Grenade || item == CasinoEnum.CasinoGameToyItems.EggItem)
            {
                itemTween = go.transform.DOJump(to.position, 0.2f, 1, 1f);
            }
            else
            {
                itemTween = go.transform.DOMove(to.position, 1f);
            }
            return itemTween;
        }

        private void RotateObject(GameObject gameObject, Vector3 from, Vector3 to, float offset)
        {
            Vector3 diff = to - from;
            // Atan2 gives the direction angle in degrees from the x axis. For example, a target
            // straight to the right gives 0 + 90 = 90, and one straight above gives 90 + 90 = 180.
            float rotZ = Mathf.Atan2(diff.y, diff.x) * Mathf.Rad2Deg + offset;
            // Slerp with t = 1 returns the target rotation, so this sets the Z rotation outright.
            gameObject.transform.rotation = Quaternion.Slerp(gameObject.transform.rotation, Quaternion.Euler(0f, 0f, rotZ), 1f);

        }

        public void RemoveAllItem()
        {
            // Destroys every child of the panel, including items still in flight.
            foreach (Transform child in _panel.transform)
            {
                NGUITools.Destroy(child.gameObject);
            }
        }

    }
}
