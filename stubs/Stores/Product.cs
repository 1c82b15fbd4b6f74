// Stand-in for Unity IAP's Product: a catalogue entry of UnityIAPShop's stand-in.
public class Product
{
    public readonly ProductMetadata metadata;

    public Product(ProductMetadata metadata) { this.metadata = metadata; }
}
