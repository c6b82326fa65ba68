// Stand-in for the billing part of the Android native plug-in: the store holds no purchases and a purchase
// answers "not paid"; only a test's own AndroidInventory.AddPurchase puts a purchase in the inventory.
public class BillingResult
{
	public bool IsSuccess;
	public GooglePurchaseTemplate Purchase;
	public string Message;

	internal BillingResult(bool success, GooglePurchaseTemplate purchase, string message)
	{
		IsSuccess = success;
		Purchase = purchase;
		Message = message;
	}
}
