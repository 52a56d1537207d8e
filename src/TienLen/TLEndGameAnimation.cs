/*
 * Plays the end of a Tien Len game from a SAMEndGameResponse. Run turns off the play and pass
 * actions, returns pooled chips, hides the sort button and stops the thinking display. It then
 * builds one DOTween sequence: each listed seat with a positive chip amount gets a "+chips" text
 * and 25 chips that burst out and fly to its avatar. End types 1 and 11 to 15 add a 2.5-second
 * lead-in, and types 11 to 15 also show the first listed seat's win. The sequence ends with the
 * normal completion callback.
 */
using Casino;

using DG.Tweening;
using UnityEngine;
using TienLen;

namespace TienLen
{
    public class TLEndGameAnimation : TLBaseAnimation
    {
        Sequence _sequence;

        public TLEndGameAnimation(Sam.SAMEndGameResponse endGameResponse, Context.OnDeletegateNone onComplete, Context.OnDeletegateNone onForceComplete)
        {
            baseResponse = endGameResponse;
            onNormalComplete = onComplete;
            this.onForceComplete = onForceComplete;
        }

        Sam.SAMEndGameResponse _tlEndGameResponse
        {
            get { return (Sam.SAMEndGameResponse)baseResponse; }
        }

        #region implemented abstract members of BaseAnimation

        public override void Run()
        {
            MusicManager.instance.PlaySound(CasinoAudioClipName.soundReadyForNextGame);
            tlGameScene.EnablePlayPassAction(false, false);

            // Total chip flight time: 1.5 seconds spreading out, then 1.5 seconds flying to the
            // avatar.
            float chipMoveTime = 3;
            tlGameScene.ChipController.chipSpawn.ReturnPooledObject();
            tlGameScene.sortUIButton.gameObject.SetActive(false);
            tlAvatarController.StopThinking("EndGameAnimation");

            _sequence = DOTween.Sequence();
            // positionList and chipList are parallel and share index i.
            if (_tlEndGameResponse.positionList.Count > 0) {
                MusicManager.instance.PlaySound(CasinoAudioClipName.soundMoveWinnerChip);
                for (int i = 0; i < _tlEndGameResponse.positionList.Count; i++) {
                    int localPos = _tlEndGameResponse.positionList[i];
                    // Every listed seat's info is refreshed, including seats with no winnings.
                    tlAvatarController.UpdateUserInfo(localPos);
                    // Only winners (chip > 0) get "+chips" and the flying chips.
                    if (_tlEndGameResponse.chipList[i] <= 0) {
                        continue;
                    }
                    tlAvatarController.FlyText(localPos, "+" + Joker2XUtils.FormatChip(_tlEndGameResponse.chipList[i]));
                    // Each chip comes from the pool with a random sprite from chip_1 to chip_6,
                    // since the integer Random.Range excludes 7.
                    for (int j = 0; j < 25; j++) {
                        GameObject chip = tlGameScene.ChipController.chipSpawn.GetPooledObject();
                        chip.GetComponent<UISprite>().spriteName = "chip_" + Random.Range(1, 7);
                        chip.SetActive(true);

                        Vector3 targetVector = new Vector3(CasinoUtils.RandomAxis(), CasinoUtils.RandomAxis(), 0);
                        // Inserting at 0 and at half time makes all chips, for every winner, burst
                        // out together and then fly in together.
                        _sequence.Insert(0, chip.transform.DOLocalMove(targetVector, chipMoveTime / 2).SetEase(Ease.OutBack));
                        _sequence.Insert(chipMoveTime / 2, chip.transform.DOMove(tlAvatarController.GetAvatarPosition(localPos), chipMoveTime / 2));
                    }
                }
            }

            string textToShow = string.Empty;
            switch (_tlEndGameResponse.endGameType) {
            case 1:
                // PrependInterval pushes every chip tween and the final callback 2.5 seconds
                // later; other end types start at once.
                _sequence.PrependInterval(2.5f);
                break;
            case 11:
            case 12:
            case 13:
            case 14:
            case 15:
                _sequence.PrependInterval(2.5f);
                if (_tlEndGameResponse.positionList.Count > 0) {
                    // The first listed seat is taken as the winner: seat 0 gets the instant-win
                    // particle effect, and any other seat has endGameCards played out with a
                    // tooltip.
                    int userIndex = _tlEndGameResponse.positionList[0];
                    Debug.Log("WIN_FIRST " + userIndex + " " + _tlEndGameResponse.endGameCards);
                    if (userIndex == 0) {
                        tlParticleController.PlayInstantWin();
                    } else {
                        tlCardController.PlayCards(userIndex, _tlEndGameResponse.endGameCards);
                        tlAvatarController.ShowTooltip(userIndex, TLLanguage.INSTANT_WIN_TEXT);
                    }
                } else {
                    // An empty positionList here only logs an error; the lead-in and the
                    // completion still run.
                    Debug.LogError("10.06:Winner đã thoát ra ngoài");
				}
                break;
            default:
                break;
            }

            // Appended last, so it fires after the last chip arrives, or right after the lead-in
            // when no chips fly.
            _sequence.AppendCallback(() => {
                if (onNormalComplete != null) {
                    onNormalComplete();
                }
            });
        }

        protected override void CompeleteDotween()
        {
            Debug.Log("<color=blue>" + "DOTween.CompleteAll" + "</color>");
            // Completes only this sequence, not every active tween as the other animations'
            // CompleteAll does.
            _sequence.Complete();
        }

        #endregion
    }
}
