using ProtoBuf;

/// <summary>
/// The server's client version, answered to the device information.
/// </summary>
[ProtoContract]
public class GC_SynchronizeInformation_Ret : PacketBase
{
    [ProtoMember(1)]
    public string ServerVersion;
}
