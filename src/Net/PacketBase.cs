/// <summary>
/// Base of every message that goes over the game connection, both ways. Each message is a
/// [ProtoContract] class of its own, framed by PacketCodec under its registered type name.
/// </summary>
public abstract class PacketBase
{
}
