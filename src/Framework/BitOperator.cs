/// <summary>
/// Reads one bit of an int. An index outside 0–31 gives false rather than being wrapped by C#'s
/// shift-count masking.
/// </summary>
public static class BitOperator
{
    public static bool GetBitFlag(int value, int bitIndex)
    {
        if (bitIndex < 0 || bitIndex > 31)
        {
            return false;
        }
        return ((value >> bitIndex) & 1) != 0;
    }
}
