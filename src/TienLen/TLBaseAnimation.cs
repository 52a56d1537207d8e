using Casino;

using DG.Tweening;
using UnityEngine;
using TienLen;

namespace TienLen
{
    /// <summary>
    /// The accessors require baseResponse to be a response of the Tien Len scene (a TLBaseResponse,
    /// or the end game's SAMEndGameResponse). Otherwise the cast throws; a null response throws on
    /// member access.
    /// </summary>
    public abstract class TLBaseAnimation : CasinoBaseAnimation
    {
        public TLGameScene tlGameScene
        {
            get { return (TLGameScene)((CasinoBaseResponse)baseResponse).casinoGameScene; }
        }

        public TLParticleController tlParticleController
        {
            get { return (TLParticleController)tlGameScene.ParticleController; }
        }

        public TLCardController tlCardController
        {
            get { return (TLCardController)tlGameScene.CardController; }
        }

        public TLAvatarController tlAvatarController
        {
            get { return (TLAvatarController)tlGameScene.AvatarController; }
        }

        public TLChipController tlChipController
        {
            get { return (TLChipController)tlGameScene.ChipController; }
        }
    }
}
