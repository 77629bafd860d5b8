// Stand-in for NGUI's NGUIText: holds the text alignment enum.
public static class NGUIText
{
    public enum Alignment
    {
        Automatic,
        Left,
        Center,
    }
}
