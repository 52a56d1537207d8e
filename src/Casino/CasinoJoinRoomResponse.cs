/*
 * Handles joining a casino room. The game state and group index are copied into Context and a
 * ready request is sent, then the scene is cleared and repainted.
 */
using System;
using Sfs2X.Core;

namespace Casino
{
    public class CasinoJoinRoomResponse : CasinoBaseResponse
    {

        public CasinoJoinRoomResponse() { }

        public override void UpdateBusiness()
        {
            Context.clientGameState = RoomUtils.GetGameState();
            Context.currentGroupIndex = RoomUtils.GetGroupIndex();

            //Casino gửi message lên Server
            UserReadyRequest.SendMessage();

        }

        public override void UpdateGUI()
        {
            casinoGameScene.ClearAtJoinRoom();
            casinoGameScene.RepaintScene("JoinRoomResponse");
        }

        public static void RunMessage(BaseEvent baseEvent, BaseScene gameScene)
        {
            // A new response is built and run for each event, with the waiting indicator hidden by
            // default.
            BaseResponse response = new CasinoJoinRoomResponse();
            response.SetParams(baseEvent, gameScene);
            response.Run();
        }

        protected override String Dump { get { return "JoinRoomResponse"; } }
    }
}
