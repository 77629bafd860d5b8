// Stand-in for NGUI's EventDelegate: a callback kept in a widget's event list.
public class EventDelegate
{
    public delegate void Callback();

    private readonly Callback m_Callback;

    public EventDelegate(Callback call)
    {
        m_Callback = call;
    }

    public void Execute()
    {
        if (m_Callback != null)
        {
            m_Callback();
        }
    }
}
