using Casino;

using DG.Tweening;
using UnityEngine;
using TienLen;

namespace TienLen
{
    /// <summary>
    /// The accessors require baseResponse to be a TLBaseResponse. Otherwise the cast throws; a null
    /// response throws on member access.
    /// </summary>
    public abstract class TLBaseAnimation : CasinoBaseAnimation
    {
        public TLGameScene tlGameScene
        {
            get { return ((TLBaseResponse)(object)baseResponse).tlGameScene; }
        }

        public TLParticleController tlParticleController
        {
            get { return ((TLBaseResponse)(object)baseResponse).tlParticleController; }
        }

        public TLCardController tlCardController
        {
            get { return ((TLBaseResponse)(object)baseResponse).tlCardController; }
        }

        public TLAvatarController tlAvatarController
        {
            get { return ((TLBaseResponse)(object)baseResponse).tlAvatarController; }
        }

        public TLChipController tlChipController
        {
            get { return ((TLBaseResponse)(object)baseResponse).tlChipController; }
        }
    }
}
