// Stand-in for the DDD store's item.
public class DDDItemBase
{
    public readonly string id;

    public DDDItemBase(string id) { this.id = id; }
}
