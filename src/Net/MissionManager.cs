/*
 * Holds one Missions store, created together with the manager.
 */
namespace Shark
{
    public class MissionManager
    {
        public Missions Missions = new Missions();
    }
}
