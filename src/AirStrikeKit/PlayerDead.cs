/*
 * Player death adds nothing, so OnDead only forwards to FlightOnDead's handling.
 */
namespace AirStrikeKit
{
    public class PlayerDead : FlightOnDead
    {

        public PlayerDead()
        {

        }
        void Start()
        {
        }
        public override void OnDead()
        {
            base.OnDead();
        }
    }
}
