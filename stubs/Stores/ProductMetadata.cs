// Stand-in for Unity IAP's ProductMetadata.
public class ProductMetadata
{
    public readonly string localizedPriceString;

    public ProductMetadata(string price) { localizedPriceString = price; }
}
