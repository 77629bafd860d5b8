// Stand-in for the game's server side: an account and its characters on every server.
using System.Collections.Generic;

public class ServerAccount
{
    public string Name;
    public List<ServerCharacter> Characters = new List<ServerCharacter>();
    public long LastPlayed;

    public ServerAccount(string name)
    {
        Name = name;
    }
}
