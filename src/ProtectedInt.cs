/// <summary>
/// Holds one int. It converts from and to int, so it stands wherever an int does.
/// </summary>
public struct ProtectedInt
{
    int value;

    public static implicit operator ProtectedInt(int value) { return new ProtectedInt { value = value }; }
    public static implicit operator int(ProtectedInt protectedInt) { return protectedInt.value; }
}
