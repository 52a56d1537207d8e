// The online poker table's scene, as the lobby and the scene file would set it up.
using Casino;
using Poker;
using UnityEngine;
using static Host.SceneParts;

namespace Host
{
    public static class PokerTable
    {
        /// <summary>
        /// A stand-in client logged in as "you" (id 1), game POKER, and the scene Poker: the scene
        /// component with its controllers; TableInfo label; Dealer button; Board (the community
        /// grid); Pot; Items; Seat0..Seat4 (Avatar with Name and Chip, Action, Kick, Message,
        /// FlyText, Cards, Chips; Seat0 is you). Card, chip and toy prefabs have blank art.
        /// </summary>
        public static PokerGameScene Build()
        {
            LogIn("POKER");

            GameObject root = new GameObject("Poker");
            root.SetActive(false);
            PokerGameScene scene = root.AddComponent<PokerGameScene>();
            PokerAvatarController avatars = root.AddComponent<PokerAvatarController>();
            PokerCardController cards = root.AddComponent<PokerCardController>();
            PokerChipController chips = root.AddComponent<PokerChipController>();
            root.AddComponent<PokerParticleController>();
            Set(root.AddComponent<CasinoItemController>(), "_panel", Child(root, "Items"));
            Toys();

            scene.tableInfoLabel = Label(root, "TableInfo", "");
            scene.dealerButton = Child(root, "Dealer");
            scene.dealerButton.AddComponent<UISprite>().spriteName = "dealer";
            scene.dealerButton.transform.localPosition = new Vector3(0f, 150f, 0f);

            CasinoChipSpawn spawn = ChipSpawn(root);
            chips.chipSpawn = spawn;
            chips.potChipContainerScipts = ChipStack(root, "Pot", spawn);

            Set(cards, "cardPrefab", CardPrefab<PokerCard>(false, true));
            Set(cards, "deckContainerScript", Grid<UICasinoGrid>(root, "Board"));
            CasinoAvatarContainer[] seats = new CasinoAvatarContainer[PokerConstant.TOTAL_POSITION];
            UICasinoGrid[] hands = new UICasinoGrid[seats.Length];
            CasinoChipContainer[] stacks = new CasinoChipContainer[seats.Length];
            for (int i = 0; i < seats.Length; i++)
            {
                GameObject seat = Child(root, "Seat" + i);
                Place(seat, i, seats.Length);
                seats[i] = Seat<PokerAvatarContainer>(seat);
                hands[i] = Grid<UICasinoGrid>(seat, "Cards");
                hands[i].isRotate = true;
                stacks[i] = ChipStack(seat, "Chips", spawn);
            }
            Set(avatars, "avatarContainerScipts", seats);
            Set(cards, "cardContainerScripts", hands);
            Set(chips, "chipContainerScipts", stacks);

            root.SetActive(true);
            return scene;
        }
    }
}
