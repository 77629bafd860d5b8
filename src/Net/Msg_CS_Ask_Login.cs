/*
 * Protobuf login request with fields 1 to 39. It holds account, channel, signature, session and
 * token data, game and platform keys, SDK login flags, device identifiers, platform, channel and
 * region ids with names, an UnderAge value, and pargma1 to pargma4.
 */
using ProtoBuf;

[ProtoContract]
public class Msg_CS_Ask_Login : PacketBase
{
    /// <summary>
    /// Protobuf identifies fields by these numbers on the wire, so renaming a field is harmless,
    /// but changing a number breaks decoding on the other side.
    /// </summary>
    [ProtoMember(1)]
    public string strAccount;

    [ProtoMember(2)]
    public int channelId;

    [ProtoMember(3)]
    public string strSign;

    [ProtoMember(4)]
    public string sessionId;

    [ProtoMember(5)]
    public string token;

    [ProtoMember(6)]
    public string verifyUrl;

    [ProtoMember(7)]
    public string channelData;

    [ProtoMember(8)]
    public string strGameId;

    [ProtoMember(9)]
    public string strGameKey;

    [ProtoMember(10)]
    public string pf;

    [ProtoMember(11)]
    public string pfKey;

    [ProtoMember(12)]
    public string accessToken;

    [ProtoMember(13)]
    public bool isYSDK;

    [ProtoMember(14)]
    public int ysdkLoginType;

    [ProtoMember(15)]
    public string IMEI;

    [ProtoMember(16)]
    public string DeviceSN;

    [ProtoMember(17)]
    public string IDFA;

    [ProtoMember(18)]
    public string sdkUserId;

    [ProtoMember(19)]
    public string Umid;

    [ProtoMember(20)]
    public string strPlatform;

    [ProtoMember(21)]
    public string deviceId;

    [ProtoMember(22)]
    public string deviceName;

    [ProtoMember(23)]
    public int aosARMType;

    [ProtoMember(24)]
    public string platformId;

    [ProtoMember(25)]
    public string platformName;

    /// <summary>
    /// This string field is separate from the int channelId at field 2, and both are serialized.
    /// </summary>
    [ProtoMember(26)]
    public string channelId2;

    [ProtoMember(27)]
    public string channelName;

    [ProtoMember(28)]
    public string provinceId;

    [ProtoMember(29)]
    public string provinceName;

    [ProtoMember(30)]
    public string cityId;

    [ProtoMember(31)]
    public string cityName;

    [ProtoMember(32)]
    public int UnderAge;

    [ProtoMember(33)]
    public string OAID;

    [ProtoMember(34)]
    public string zxpi;

    [ProtoMember(35)]
    public int ustp;

    [ProtoMember(36)]
    public string pargma1;

    [ProtoMember(37)]
    public string pargma2;

    [ProtoMember(38)]
    public string pargma3;

    [ProtoMember(39)]
    public string pargma4;
}
