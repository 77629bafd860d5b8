// Stand-in for NGUI's UILabel: a text widget; the player's tree listing shows its text.
public class UILabel : UIWidget
{
    private string m_Text = "";
    public NGUIText.Alignment alignment = NGUIText.Alignment.Automatic;

    public string text
    {
        get { return m_Text; }
        set { m_Text = value ?? ""; }
    }

    internal override string DumpInfo()
    {
        return "\"" + m_Text.Replace("\n", "\\n") + "\"";
    }
}
