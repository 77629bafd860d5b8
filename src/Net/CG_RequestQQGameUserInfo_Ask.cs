using ProtoBuf;

/// <summary>
/// Asks for the QQ-lobby membership snapshot.
/// </summary>
[ProtoContract]
public class CG_RequestQQGameUserInfo_Ask : PacketBase
{
}
