/*
 * Handles an enemy's death. It copies the score, XP and coin rewards from the linked weapon
 * controller and reports them, plus the kill, to the scene's GameController. It then runs the base
 * death handling, records a per-type kill based on the object's name, and plays the waves-finished
 * sound.
 */
using UnityEngine;
namespace AirStrikeKit
{
    public class EnemyDead : FlightOnDead
    {
        public SolvoVik.WeaponController weaponController;

        /// <summary>
        /// These are only defaults; OnDead overwrites all three from weaponController before using
        /// them.
        /// </summary>
        public int ScoreAdd = 250;
        public int XPAdd = 10;
        public int COINAdd = 20;

        public EnemyDead()
        {

        }

        public void IntializXPScore()
        {
            ScoreAdd = weaponController.scoreEnemy;
            XPAdd = weaponController.xpEnemy;
            COINAdd = weaponController.coinEnemy;
        }

        public override void OnDead()
        {
            // weaponController must be assigned, and the rewards are reread on every death.
            IntializXPScore();
            // A GameController must exist in the scene, because FindObjectOfType returns null
            // otherwise and the calls below would throw.
            GameController _GameController = (GameController)FindObjectOfType(typeof(GameController));
            _GameController.UpdateScoreLevel(ScoreAdd);
            _GameController.UpdateXPLevel(XPAdd);
            _GameController.UpdateCoin(COINAdd);
            _GameController.EnemyCountDeath();
            base.OnDead();

            // Unity adds "(Clone)" to the names of instantiated prefabs, so these cases match
            // spawned copies, and a name that matches none gets no per-type tally.
            switch (gameObject.name)
            {
                case "F16 (Enemy)(Clone)":
                    _GameController.EnemyDeathF16(ScoreAdd);
                    break;

                case "F18 (Enemy)(Clone)":
                    _GameController.EnemyDeathF18(ScoreAdd);
                    break;

                case "J37 (Enemy)(Clone)":
                    _GameController.EnemyDeathJ37(ScoreAdd);
                    break;

                case "Mig29 (Enemy)(Clone)":
                    _GameController.EnemyDeathMig29(ScoreAdd);
                    break;

                case "Mig31 (Enemy)(Clone)":
                    _GameController.EnemyDeathMig31(ScoreAdd);
                    break;

                case "TankEnemy(Clone)":
                    _GameController.EnemyDeathTank(ScoreAdd);
                    break;

                case "MissileLuncherPAC(Clone)":
                    _GameController.EnemyDeathPacLuncher(ScoreAdd);
                    break;

                case "TankMissileLuncher(Clone)":
                    _GameController.EnemyDeathTankLuncher(ScoreAdd);
                    break;

                // The NoWalkable launcher counts as an ordinary tank launcher kill.
                case "TankMissileLuncherNoWalkable(Clone)":
                    _GameController.EnemyDeathTankLuncher(ScoreAdd);
                    break;
                // The NoWalkable tank counts as an ordinary tank kill.
                case "TankEnemyNoWalkable(Clone)":
                    _GameController.EnemyDeathTank(ScoreAdd);
                    break;
            }

            // This sound plays after every enemy death, whatever its type.
            GameSoundManager _GameSoundManager = (GameSoundManager)FindObjectOfType(typeof(GameSoundManager));
            _GameSoundManager.FinishedWavesSound();
        }
    }
}
