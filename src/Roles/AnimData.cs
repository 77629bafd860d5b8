/// <summary>
/// Holds the sound id of the action AnimLogic last played. 0 means no sound.
/// </summary>
public class AnimData
{
    public int SoundID = 0;
}
