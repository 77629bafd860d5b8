/// <summary>
/// Abstract root of every message NetworkSystem sends or dispatches. Decode only returns types
/// derived from it.
/// </summary>
public abstract class PacketBase
{
}
