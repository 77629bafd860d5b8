/// <summary>
/// 主角数据池：进入游戏前后客户端保存的角色数据块
/// </summary>
public class PlayerData
{
    public AttrData AttrData = new AttrData();
    public AvatarData AvatarData = new AvatarData();
    public KneadFaceData KneadFaceData = new KneadFaceData();
    public MoneyData Money = new MoneyData();
    public WarPetData WarPetData = new WarPetData();
    public InlayData InlayData = new InlayData();
    public GuShenData GuShenData = new GuShenData();
    public QQGameData QQGameData = new QQGameData();

    /// <summary>
    /// 聊天截图界面打开时为真，返回键先关闭它
    /// </summary>
    public bool IsChatRoomShot = false;

    /// <summary>
    /// Auto pathing on the mini map belongs to the in-game main screen, which is not part of this
    /// client code, so there is nothing to advance here.
    /// </summary>
    public void UpdateMiniMapAutoPathing()
    {
    }

    /// <summary>
    /// State change: the per-scene flags are cleared, the role's own data stays.
    /// </summary>
    public void CleanUp()
    {
        IsChatRoomShot = false;
        KneadFaceData.m_IsKneadFace = false;
    }
}
