// The Lieng table's scene, as the lobby and the scene file would set it up.
using Casino;
using Lieng;
using UnityEngine;
using static Host.SceneParts;

namespace Host
{
    public static class LiengTable
    {
        /// <summary>
        /// A stand-in client logged in as "you" (id 1), game LIENG, and the scene Lieng: the scene
        /// component with its controllers; TableInfo label; Deck; Pot; Seat0..Seat6 (Avatar with
        /// Name and Chip, Action, Kick, Dealer, Fold, Message, FlyText, Cards, Chips; Seat0 is you);
        /// Slider with Value, AllIn and Quick0..Quick4; Check, Raise, Fold and Flip buttons; the
        /// instant-win effect. Card and chip prefabs have blank art.
        /// </summary>
        public static LiengGameScene Build()
        {
            LogIn("LIENG");
            UICasinoGrid.moveTime = 0.3f;
            Music(CasinoAudioClipName.soundActorRotateRemind, CasinoAudioClipName.soundDealCard,
                CasinoAudioClipName.soundChipMoveToPot, CasinoAudioClipName.soundMoveWinnerChip,
                CasinoAudioClipName.soundReadyForNextGame);

            GameObject root = new GameObject("Lieng");
            root.SetActive(false);
            LiengGameScene scene = root.AddComponent<LiengGameScene>();
            LiengAvatarController avatars = root.AddComponent<LiengAvatarController>();
            LiengCardController cards = root.AddComponent<LiengCardController>();
            LiengChipController chips = root.AddComponent<LiengChipController>();
            LiengParticleController particles = root.AddComponent<LiengParticleController>();
            Set(root.AddComponent<CasinoItemController>(), "_panel", Child(root, "Items"));
            scene.tableInfoLabel = Label(root, "TableInfo", "");

            GameObject instantWin = Child(root, "InstantWin");
            Set(particles, "instantWinParticle", instantWin.AddComponent<ParticleSystem>());
            Set(particles, "instantWinSprite", instantWin);
            instantWin.SetActive(false);

            CasinoChipSpawn spawn = ChipSpawn(root);
            chips.chipSpawn = spawn;
            chips.potChipContainerScipts = ChipStack(root, "Pot", spawn);

            Set(cards, "cardPrefab", CardPrefab());
            Set(cards, "deckContainerScript", Grid<UILiengGrid>(root, "Deck"));
            LiengAvatarContainer[] seats = new LiengAvatarContainer[7];
            UICasinoGrid[] hands = new UICasinoGrid[7];
            CasinoChipContainer[] stacks = new CasinoChipContainer[7];
            for (int i = 0; i < 7; i++)
            {
                GameObject seat = Child(root, "Seat" + i);
                seats[i] = Seat(seat);
                hands[i] = Grid<UILiengGrid>(seat, "Cards");
                stacks[i] = ChipStack(seat, "Chips", spawn);
            }
            Set(avatars, "avatarContainerScipts", seats);
            Set(cards, "cardContainerScripts", hands);
            Set(chips, "chipContainerScipts", stacks);

            GameObject slider = Child(root, "Slider");
            slider.AddComponent<BoxCollider>();
            scene.raiseUISlider = slider.AddComponent<UICasinoSlider>();
            scene.raiseUISlider.labelValue = Label(slider, "Value", "");
            scene.allinLabel = Label(slider, "AllIn", "");
            scene.raiseUISlider.quickButtons = new UIButton[5];
            for (int i = 0; i < 5; i++)
            {
                scene.raiseUISlider.quickButtons[i] = Button(slider, "Quick" + i, "", null);
            }
            slider.SetActive(false);
            scene.checkButton = Button(root, "Check", LiengLanguage.CHECK, scene.OnClickCheckButton);
            scene.raiseUIButton = Button(root, "Raise", LiengLanguage.RAISE, scene.OnClickRaiseButton);
            scene.foldButton = Button(root, "Fold", LiengLanguage.FOLD, scene.OnClickFoldButton);
            Button(root, "Flip", "Flip", scene.OnClickFlipCardButton);

            root.SetActive(true);
            return scene;
        }

        // The shared seat with a dealer mark; its buttons have a sprite, as all the scene's.
        static LiengAvatarContainer Seat(GameObject seat)
        {
            LiengAvatarContainer avatar = Seat<LiengAvatarContainer>(seat, a => a.dealerSprite = Dealer(seat, "dealer"));
            foreach (GameObject button in new[] { avatar.avatarButton, avatar.actionButton, avatar.kickButton })
            {
                button.AddComponent<UISprite>();
            }
            return avatar;
        }

        // A face-down card: blank art on its first child "Sprite" (dimmed when folded), a collider for presses.
        static GameObject CardPrefab()
        {
            GameObject prefab = new GameObject("Card");
            LiengCard card = prefab.AddComponent<LiengCard>();
            card.sprite = Child(prefab, "Sprite").AddComponent<UISprite>();
            prefab.AddComponent<BoxCollider>();
            return Engine.Prefab(prefab);
        }

        // A button as the scene's: sprite (dimmed when off), collider, "Label" child, handler.
        static UIButton Button(GameObject parent, string name, string text, EventDelegate.Callback onClick)
        {
            UIButton button = SceneParts.Button(parent, name, text, onClick);
            button.gameObject.AddComponent<UISprite>();
            return button;
        }
    }
}
