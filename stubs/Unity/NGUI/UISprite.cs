// Stand-in for NGUI's UISprite: an atlas sprite widget; the tree listing shows its sprite name.
public class UISprite : UIWidget
{
    public string spriteName = "";

    internal override string DumpInfo()
    {
        return string.IsNullOrEmpty(spriteName) ? null : "sprite=" + spriteName;
    }
}
