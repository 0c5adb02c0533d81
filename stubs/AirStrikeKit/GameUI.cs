// Replacement of the air-combat kit's GameUI: holds the game's mode (GameManager.GameOver sets it);
// the mission screens themselves are the game's own (GameController).
using UnityEngine;

namespace AirStrikeKit
{
    public class GameUI : MonoBehaviour
    {
        public enum GameMode
        {
            Playing,
            GameOver
        }

        public GameMode Mode = GameMode.Playing;
    }
}
