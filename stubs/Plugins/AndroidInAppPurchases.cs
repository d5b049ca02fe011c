// Stand-in of the store's billing plug-in, not the store: it sells nothing, and every purchase
// goes unpaid. Only a test's own call may set testPurchasesPaid.
using UnityEngine;

namespace TorlaRa {

	public static class AndroidInAppPurchases {
		public static bool testPurchasesPaid;

		public static void PurchaseItem (string sku, IinAppPurchaseEvents listener) {
			if (!testPurchasesPaid) {
				Debug.Log ("AndroidInAppPurchases: the purchase of " + sku + " did not go through");
				return;
			}
			Debug.Log ("AndroidInAppPurchases: " + sku + " paid (test)");
			listener.PurchaseSuccessful (sku);
		}
	}
}
