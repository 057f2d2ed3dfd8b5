// Stand-in for the app-store billing service: it answers that nothing is owned and that nothing
// was bought. Nothing passes it.
using UnityEngine;

public class StoreManager : MonoBehaviour
{
	public void queryInventory() { Debug.Log("Store: inventory holds nothing"); }

	public bool purchaseProduct(string sku)
	{
		Debug.Log("Store: " + sku + " not bought");
		return false;
	}
}
