/*
 * Serves as the base for casino server responses. Run optionally hides the waiting indicator, then
 * runs UpdateBusiness and UpdateGUI only while a room is joined, so a response arriving outside a
 * room changes nothing. The accessors cast the shared baseScene to CasinoGameScene to reach its
 * item, animation, avatar and card controllers.
 */
namespace Casino
{
    public abstract class CasinoBaseResponse : BaseResponse
    {
        protected CasinoBaseResponse(){}

        public override void Run(bool isHideWaiting = true)
        {
            if (isHideWaiting)
            {
                Context.Waiting.HideWaiting();
            }

            if (RoomUtils.JoinedRoom != null)
            {
                // State is updated before the GUI, so UpdateGUI can read what UpdateBusiness
                // stored, such as the looked-up user in the level-up and picture responses.
                UpdateBusiness();
                UpdateGUI();
            }
        }

        /// <summary>
        /// Each accessor assumes baseScene is a CasinoGameScene; the cast throws for any other
        /// scene type.
        /// </summary>
        public CasinoItemController casinoItemController
        {
            get
            {
                CasinoGameScene casinoGameScene = (CasinoGameScene)baseScene;
                return casinoGameScene.ItemsController;
            }
        }

        public AnimationDictionary casinoAnimationDictionary
        {
            get
            {
                CasinoGameScene casinoGameScene = (CasinoGameScene)baseScene;
                return casinoGameScene.AnimationDictionary;
            }
        }

        public CasinoGameScene casinoGameScene
        {
            get
            {
                return (CasinoGameScene)baseScene;
            }
        }

        public CasinoAvatarController casinoAvatarController
        {
            get
            {
                CasinoGameScene casinoGameScene = (CasinoGameScene)baseScene;
                return casinoGameScene.AvatarController;
            }
        }

        public CasinoCardController casinoCardController
        {
            get
            {
                CasinoGameScene casinoGameScene = (CasinoGameScene)baseScene;
                return casinoGameScene.CardController;
            }
        }
    }
}
