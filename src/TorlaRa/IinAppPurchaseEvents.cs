/*
 * Receives notice of a completed in-app purchase, identified by its SKU.
 */
using System;
using UnityEngine;

namespace TorlaRa
{
	public interface IinAppPurchaseEvents
	{	
		void PurchaseSuccessful(String SKU);
	}
}
