// Stand-in for the game's Unity IAP shop. There is no store here: every purchase is refused.
// Only a test's own call of the static CompletePurchase makes one; no button can reach it.
using System;
using UnityEngine;

public class UnityIAPShop : MonoBehaviour
{
    static readonly string[] prices = { "$1.99", "$0.99", "$4.99", "$2.99", "$2.99", "$3.99", "$3.99", "$4.99" };

    public static UnityIAPShop Instance;

    /// <summary>Raised for a completed purchase, with the product's id.</summary>
    public static event Action<int> BuyInapp;

    void Awake() { Instance = this; }

    public void BuyNonConsumable(int id) { Console.WriteLine("[store] purchase of product " + id + " refused: no store"); }

    public static void CompletePurchase(int id) { BuyInapp?.Invoke(id); }

    public Product GetNonConsumableData(int id) { return new Product(new ProductMetadata(prices[id])); }
}
