// The Sam table's scene, as the lobby and the scene file would set it up.
using Casino;
using Sam;
using UnityEngine;
using static Host.SceneParts;

namespace Host
{
    public static class SamTable
    {
        /// <summary>
        /// A stand-in client logged in as "you" (id 1), game SAM, and the scene Sam: the scene
        /// component with its controllers; TableInfo label; Timer (the shared declare timer); Deck,
        /// History1 (last play) and History2 piles; Seat0..Seat3 (Avatar with Name and Chip, Action,
        /// Kick, Thinking, Fold, Fault, CallSam, Message, FlyText, Cards; Seat0 is you and only its
        /// cards take presses); Play, Pass and Sort buttons; SamWidget with Sam and Cancel buttons;
        /// LightBox and InstantWin effects. Card and chip prefabs have blank art.
        /// </summary>
        public static SAMGameScene Build()
        {
            LogIn("SAM");
            UICasinoGrid.moveTime = 0.3f;
            Music(CasinoAudioClipName.soundActorRotateRemind, CasinoAudioClipName.soundActorRotateBegin,
                CasinoAudioClipName.soundDealCard, CasinoAudioClipName.soundMoveWinnerChip,
                CasinoAudioClipName.soundReadyForNextGame);

            GameObject root = new GameObject("Sam");
            root.SetActive(false);
            SAMGameScene scene = root.AddComponent<SAMGameScene>();
            SAMAvatarController avatars = root.AddComponent<SAMAvatarController>();
            SAMCardController cards = root.AddComponent<SAMCardController>();
            SAMChipController chips = root.AddComponent<SAMChipController>();
            SAMParticleController particles = root.AddComponent<SAMParticleController>();
            Set(root.AddComponent<CasinoItemController>(), "_panel", Child(root, "Items"));

            scene.tableInfoLabel = Label(root, "TableInfo", "");
            scene.timerController = Timer(root);

            chips.chipSpawn = ChipSpawn(root);
            Set(chips, "chipContainerScipts", new CasinoChipContainer[0]);

            Set(cards, "cardPrefab", CardPrefab<SAMCard>());
            Set(cards, "deckContainerScript", Grid<UISAMGrid>(root, "Deck"));
            Set(cards, "history1CardScript", Grid<UISAMGrid>(root, "History1"));
            Set(cards, "history2CardScript", Grid<UISAMGrid>(root, "History2"));
            SAMAvatarContainer[] seats = new SAMAvatarContainer[4];
            UISAMGrid[] hands = new UISAMGrid[4];
            for (int i = 0; i < 4; i++)
            {
                GameObject seat = Child(root, "Seat" + i);
                seats[i] = Seat<SAMAvatarContainer>(seat);
                seats[i].foldTexture.AddComponent<UISprite>().spriteName = "fold";
                seats[i].faultSprite.AddComponent<UISprite>().spriteName = "fault";
                seats[i].callSamSprite = Child(seat, "CallSam");
                seats[i].callSamSprite.AddComponent<UISprite>().spriteName = "call_sam";
                hands[i] = Grid<UISAMGrid>(seat, "Cards");
            }
            hands[0].hasChildBoxCollider = true;
            hands[0].sorting = UIGrid.Sorting.Custom;
            Set(avatars, "avatarContainerScipts", seats);
            Set(cards, "cardContainerScripts", hands);

            Set(particles, "lightBox", Child(root, "LightBox").AddComponent<ParticleSystem>());
            Set(particles, "instantWinParticle", Child(root, "InstantWin").AddComponent<ParticleSystem>());
            GameObject instantWinSprite = Child(root, "InstantWinSprite");
            instantWinSprite.AddComponent<UISprite>().spriteName = "instant_win";
            instantWinSprite.SetActive(false);
            Set(particles, "instantWinSprite", instantWinSprite);

            scene.playUIButton = Button(root, "Play", "Play", scene.OnClickPlayButton);
            scene.passUIButton = Button(root, "Pass", "Pass", scene.OnClickPassButton);
            scene.sortUIButton = Button(root, "Sort", "Sort", scene.OnClickSortButton);
            scene.sortUIButton.gameObject.SetActive(false);
            scene.samWidget = Child(root, "SamWidget");
            Button(scene.samWidget, "Sam", "Sam", scene.OnClickSamButton);
            Button(scene.samWidget, "Cancel", "Cancel", scene.OnClickCancelSamButton);
            scene.samWidget.SetActive(false);

            root.SetActive(true);
            return scene;
        }
    }
}
