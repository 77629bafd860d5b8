/*
 * Other player data whose CleanUp has no body.
 */
namespace Games.Item
{
    public class OtherPlayerData
    {
        public void CleanUp()
        {
        }
    }
}
