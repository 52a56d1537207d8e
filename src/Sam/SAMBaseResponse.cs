using Casino;

namespace Sam {
    /// <summary>
    /// Typed views of the scene and its controllers, computed from baseScene on each read.
    /// </summary>
    public abstract class SAMBaseResponse : CasinoBaseResponse {
        public SAMGameScene samGameScene {
            get { return (SAMGameScene)baseScene; }
        }

        public SAMCardController samCardController {
            get { return (SAMCardController)samGameScene.CardController; }
        }

        public SAMAvatarController samAvatarController {
            get { return (SAMAvatarController)samGameScene.AvatarController; }
        }

        public SAMParticleController samParticleController {
            get { return (SAMParticleController)samGameScene.ParticleController; }
        }

        public SAMChipController samChipController {
            get { return (SAMChipController)samGameScene.ChipController; }
        }
    }
}
