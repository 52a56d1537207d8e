using UnityEngine;

namespace Sam {
    /// <summary>
    /// Reply to a sit-down ("c-sd"): the seats turn over to their new places, unless that
    /// animation is already running.
    /// </summary>
    public class SAMSitdownResponse : SAMBaseResponse {
        public override void UpdateBusiness() {
        }

        public override void UpdateGUI() {
            if (casinoAnimationDictionary.ContainsKey(SAMConstant.AnimationType.SITDOW)) {
                Debug.Log("SitdownAnimation already running");
                return;
            }
            BaseAnimation animation = new SAMSitdownAnimation(this, () => {
                casinoAnimationDictionary.Remove(SAMConstant.AnimationType.SITDOW);
            }, () => {
                casinoAnimationDictionary.Remove(SAMConstant.AnimationType.SITDOW);
                samGameScene.RepaintScene("SitdownResponse");
            });
            casinoAnimationDictionary.Add(SAMConstant.AnimationType.SITDOW, animation);
            animation.Run();
        }

        public static void RunMessage(Sfs2X.Core.BaseEvent baseEvent, BaseScene gameScene) {
            SAMSitdownResponse response = new SAMSitdownResponse();
            response.SetParams(baseEvent, gameScene);
            response.Run(true);
        }

        protected override string Dump {
            get { return "SitdownResponse"; }
        }
    }
}
