/// <summary>
/// Groups the player's data parts. CleanUp replaces most parts with new instances, but it empties
/// Money in place and leaves KneadFaceData as it is. References held to Money therefore stay
/// current, while references held to the replaced parts keep the old data.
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
    public JuBaoData JuBaoData = new JuBaoData();

    public bool IsChatRoomShot = false;

    public void UpdateMiniMapAutoPathing()
    {
    }

    public void CleanUp()
    {
        AttrData = new AttrData();
        AvatarData = new AvatarData();
        Money.Clear();
        WarPetData = new WarPetData();
        InlayData = new InlayData();
        GuShenData = new GuShenData();
        QQGameData = new QQGameData();
        JuBaoData = new JuBaoData();
        IsChatRoomShot = false;
    }
}
