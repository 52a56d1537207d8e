using Casino;

namespace TienLen
{
    /// <summary>
    /// Typed views of the scene and its controllers, cast from baseScene on each read.
    /// </summary>
    public abstract class TLBaseResponse : CasinoBaseResponse
    {
        public TLGameScene tlGameScene
        {
            get { return (TLGameScene)baseScene; }
        }

        public TLCardController tlCardController
        {
            get { return (TLCardController)tlGameScene.CardController; }
        }

        public TLAvatarController tlAvatarController
        {
            get { return (TLAvatarController)tlGameScene.AvatarController; }
        }

        public TLParticleController tlParticleController
        {
            get { return (TLParticleController)tlGameScene.ParticleController; }
        }

        public TLChipController tlChipController
        {
            get { return (TLChipController)tlGameScene.ChipController; }
        }
    }
}
