using Sfs2X.Entities.Data;

namespace TienLen
{
    /// <summary>
    /// The deal: "data" holds my hand as '-'-joined codes; it is kept in my hand property and the
    /// deal animation runs.
    /// </summary>
    public class TLDealCardResponse : TLBaseResponse
    {
        public string[] deckArray;

        public override void UpdateBusiness()
        {
            SFSObject sfso = (SFSObject)evt.Params["params"];
            string data = sfso.ContainsKey("data") ? sfso.GetUtfString("data") : string.Empty;
            deckArray = string.IsNullOrEmpty(data) ? new string[0] : data.Split('-');
            TLUserUtils.SetListCardProperty(SmartFoxConnection.Connection.MySelf, data);
        }

        public override void UpdateGUI()
        {
            MusicManager.instance.PlaySound(CasinoAudioClipName.soundDealCard);
            tlGameScene.ClearAtStartGame();
            // Both endings free the DEALCARD key; the forced one also hides what the last game left.
            BaseAnimation animation = new TLDealCardAnimation(this, () => {
                casinoAnimationDictionary.Remove(TLConstant.AnimationType.DEALCARD);
                tlGameScene.RepaintScene("DealCardResponse");
                tlCardController.ClearCardSelected();
            }, () => {
                casinoAnimationDictionary.Remove(TLConstant.AnimationType.DEALCARD);
                tlGameScene.RepaintScene("DealCardResponse");
                tlCardController.ClearCardSelected();
                tlGameScene.HideChipSpawn();
                tlAvatarController.HideFlyText();
            });
            casinoAnimationDictionary.Add(TLConstant.AnimationType.DEALCARD, animation);
            animation.Run();
        }

        public static void RunMessage(Sfs2X.Core.BaseEvent evt, BaseScene gameScene)
        {
            TLDealCardResponse response = new TLDealCardResponse();
            response.SetParams(evt, gameScene);
            response.Run(true);
        }

        protected override string Dump
        {
            get { return "DealCardResponse"; }
        }
    }
}
