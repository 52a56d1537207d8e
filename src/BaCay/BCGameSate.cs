/*
 * Lists the round states. Their integer values must match the server's "r-gstate" room variable,
 * which BCRoomUtils casts to this enum.
 */
using UnityEngine;

namespace BaCay
{
    public class BCGameSate : MonoBehaviour
    {

        public enum GameState
        {
            WAITING = 1,

            READY = 2,

            RAISE_TIME = 3,

            DEAL_CARD = 4,

            PLAYING = 5,

            SHOW_DOWN = 6
        }
    }
}
