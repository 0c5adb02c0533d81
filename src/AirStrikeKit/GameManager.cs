/*
 * Keeps the running score and kill count, registers itself in AirStrikeGame.gameManager on Awake,
 * and on GameOver switches the shared game UI into its GameOver mode.
 */
using UnityEngine;

namespace AirStrikeKit {
	public class GameManager : MonoBehaviour {

        public int Score;
		public int Killed;

		void Awake() {
			AirStrikeGame.gameManager = this;
		}

        // Use this for initialization
        void Start () {
			Score = 0;
			Killed = 0;
        }
        
        // Update is called once per frame
        void Update () {
        }
        /// <summary>
        /// Each call counts one kill whatever the score value, so AddScore(0) still increments
        /// Killed.
        /// </summary>
        public void AddScore(int score) {
			Score = Score + score;
			Killed = Killed + 1;
		}

        void OnGUI() {
        }

        public void GameOver() {
			if(AirStrikeGame.gameUI) {
				AirStrikeGame.gameUI.Mode = GameUI.GameMode.GameOver;
			}
        }
    }

}
