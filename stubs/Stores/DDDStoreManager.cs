// Stand-in for the DDD store manager. There is no store here: a purchase fails (unpaid) unless a
// test's own Approve call allowed it, and Restore finds only what was bought.
using System;
using System.Collections.Generic;

public class DDDStoreManager
{
    public static readonly DDDStoreManager Instance = new DDDStoreManager();

    readonly Dictionary<string, DDDItemBase> items = new Dictionary<string, DDDItemBase>();
    readonly HashSet<string> approved = new HashSet<string>();
    readonly HashSet<string> bought = new HashSet<string>();

    public DDDItemBase FindItemByID(string id)
    {
        if (!items.TryGetValue(id, out var item)) items[id] = item = new DDDItemBase(id);
        return item;
    }

    public void Approve(string id) { approved.Add(id); }

    public void BuyItem(DDDItemBase item, Action<DDDItemBase> onSuccess, Action<DDDItemBase> onFail)
    {
        if (approved.Remove(item.id))
        {
            bought.Add(item.id);
            onSuccess(item);
            return;
        }
        Console.WriteLine("[store] purchase of " + item.id + " refused: unpaid");
        onFail(item);
    }

    public void Restore() { Console.WriteLine("[store] restored " + bought.Count + " purchase(s)"); }
}
