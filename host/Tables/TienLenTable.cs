// The online Tien Len table's scene, as the lobby and the scene file would set it up.
using Casino;
using TienLen;
using UnityEngine;
using static Host.SceneParts;

namespace Host
{
    public static class TienLenTable
    {
        /// <summary>
        /// A stand-in client logged in as "you" (id 1), game TLMN, and the scene TienLen: the scene
        /// component with its controllers; TableInfo label; Deck, History1 (the last play) and
        /// History2 (the one before); Seat0..Seat3 (Avatar with Name and Chip, Action, Kick,
        /// Thinking, Fold, Fault, Message, FlyText, Cards; Seat0 is you, its cards pressable);
        /// Play, Pass, Sort and Hint buttons; InstantWin and LightBox effects. Card and chip
        /// prefabs have blank art.
        /// </summary>
        public static TLGameScene Build()
        {
            LogIn("TLMN");
            UICasinoGrid.moveTime = 0.3f;
            Music(CasinoAudioClipName.soundActorRotateBegin, CasinoAudioClipName.soundActorRotateRemind,
                CasinoAudioClipName.soundDealCard,
                CasinoAudioClipName.soundMoveWinnerChip, CasinoAudioClipName.soundReadyForNextGame);

            GameObject root = new GameObject("TienLen");
            root.SetActive(false);
            TLGameScene scene = root.AddComponent<TLGameScene>();
            TLAvatarController avatars = root.AddComponent<TLAvatarController>();
            TLCardController cards = root.AddComponent<TLCardController>();
            TLChipController chips = root.AddComponent<TLChipController>();
            TLParticleController particles = root.AddComponent<TLParticleController>();
            Set(root.AddComponent<CasinoItemController>(), "_panel", Child(root, "Items"));
            scene.tableInfoLabel = Label(root, "TableInfo", "");

            chips.chipSpawn = ChipSpawn(root);
            Set(chips, "chipContainerScipts", new CasinoChipContainer[0]);

            GameObject instantWin = Child(root, "InstantWin");
            Set(particles, "instantWinParticle", instantWin.AddComponent<ParticleSystem>());
            GameObject instantWinText = Label(instantWin, "Text", "Instant win!").gameObject;
            Set(particles, "instantWinSprite", instantWinText);
            Set(particles, "lightBox", Child(root, "LightBox").AddComponent<ParticleSystem>());

            Set(cards, "cardPrefab", CardPrefab<TLCard>());
            Set(cards, "deckContainerScript", Grid<UITLGrid>(root, "Deck"));
            Set(cards, "history1CardScript", Grid<UITLGrid>(root, "History1"));
            Set(cards, "history2CardScript", Grid<UITLGrid>(root, "History2"));
            CasinoAvatarContainer[] seats = new CasinoAvatarContainer[4];
            UICasinoGrid[] hands = new UICasinoGrid[4];
            for (int i = 0; i < 4; i++)
            {
                GameObject seat = Child(root, "Seat" + i);
                seats[i] = Seat(seat);
                hands[i] = Grid<UITLGrid>(seat, "Cards");
                hands[i].hasChildBoxCollider = i == 0;
            }
            hands[0].sorting = UIGrid.Sorting.Custom;
            Set(avatars, "avatarContainerScipts", seats);
            Set(cards, "cardContainerScripts", hands);

            scene.playUIButton = Button(root, "Play", "Play", scene.OnClickPlayButton);
            scene.passUIButton = Button(root, "Pass", "Pass", scene.OnClickPassButton);
            scene.sortUIButton = Button(root, "Sort", "Sort", scene.OnClickSortButton);
            Button(root, "Hint", "Hint", scene.OnClickHintButton);

            root.SetActive(true);
            scene.sortUIButton.gameObject.SetActive(false);
            instantWinText.SetActive(false);
            return scene;
        }

        // The shared seat; its pass and fault marks are words.
        static CasinoAvatarContainer Seat(GameObject seat)
        {
            TLAvatarContainer avatar = Seat<TLAvatarContainer>(seat);
            avatar.foldTexture.AddComponent<UILabel>().text = "Pass";
            avatar.faultSprite.AddComponent<UILabel>().text = "Fault";
            return avatar;
        }
    }
}
