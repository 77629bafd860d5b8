namespace Shark
{
    /// <summary>
    /// Holds the current character's missions as the server sent them.
    /// </summary>
    public class MissionManager
    {
        public Missions Missions = new Missions();
    }
}
