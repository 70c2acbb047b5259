/// <summary>
/// What a shop item is bought with.
/// </summary>
public enum ShopType
{
    Cash,
    Daimond
}
