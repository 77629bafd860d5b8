/// <summary>
/// 正在播放的一段动作：动作 id、随动作播放的音效 (0 = 无) 和开始时间
/// </summary>
public class AnimData
{
    public int AnimID = -1;
    public int SoundID = 0;
    public float StartTime = 0f;
}
