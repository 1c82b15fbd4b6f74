/// <summary>
/// Who a character is.
/// </summary>
public class Character
{
    public enum Identification { Player }
}
