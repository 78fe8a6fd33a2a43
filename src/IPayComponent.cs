/// <summary>
/// A store's billing, as Aries_PayManager drives it.
/// </summary>
public interface IPayComponent
{
	void Init();

	void Purchase(string productID, string orderId);

	void CheckUnfinishOrder();
}
