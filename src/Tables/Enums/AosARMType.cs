/// <summary>
/// Two ARM architecture values, 32-bit and 64-bit, numbered from 1.
/// </summary>
public enum AosARMType
{
    ARM32 = 1,
    ARM64 = 2,
}
