/// <summary>
/// Whether a store product is Consumable (0) or NonConsumable (1).
/// </summary>
public enum ProductType
{
	Consumable = 0,
	NonConsumable
}
