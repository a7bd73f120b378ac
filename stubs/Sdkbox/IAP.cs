// Stand-in for the Sdkbox IAP plugin (in-app billing): the IAP component and Product. There is no
// store: getProducts/refresh answer with the product list the scene gives, purchase answers unpaid
// (onFailure) unless a test has set payForTests, restore answers onRestoreComplete. Answers come on
// the next frame (Update), as a store answers later, and reach the game through the delegates the
// scene wires (as the inspector did).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Sdkbox
{
	[Serializable]
	public class Product
	{
		public string id;
		public string name;
		public string price;

		public Product(string id, string name, string price)
		{
			this.id = id;
			this.name = name;
			this.price = price;
		}
	}

	public class IAP : MonoBehaviour
	{
		// The store's products, set by the scene.
		public List<Product> products = new List<Product>();

		// Only a test's own call sets this: purchases then succeed (onSuccess).
		public bool payForTests = false;

		// Callbacks, wired by the scene to InAppPurchase's methods of the same names.
		public Action<bool> onInitialized;
		public Action<Product> onSuccess;
		public Action<Product, string> onFailure;
		public Action<Product> onCanceled;
		public Action<Product[]> onProductRequestSuccess;
		public Action<string> onRestoreComplete;

		List<Action> answers = new List<Action>();

		void Start()
		{
			answer(delegate { if (onInitialized != null) onInitialized(true); });
		}

		public void getProducts()
		{
			Product[] list = products.ToArray();
			answer(delegate { if (onProductRequestSuccess != null) onProductRequestSuccess(list); });
		}

		public void refresh()
		{
			getProducts();
		}

		public void purchase(string name)
		{
			Product p = findProduct(name);
			if (p == null) {
				// Nothing is known of that product: the purchase is called off.
				Product unknown = new Product(name, name, "");
				answer(delegate { if (onCanceled != null) onCanceled(unknown); });
				return;
			}
			if (payForTests) {
				answer(delegate { if (onSuccess != null) onSuccess(p); });
				return;
			}
			answer(delegate { if (onFailure != null) onFailure(p, "Billing unavailable: " + p.id + " was not paid"); });
		}

		public void restore()
		{
			answer(delegate { if (onRestoreComplete != null) onRestoreComplete("Nothing to restore"); });
		}

		Product findProduct(string id)
		{
			for (int i = 0; i <= products.Count - 1; i++) {
				if (products[i].id == id) return products[i];
			}
			return null;
		}

		void answer(Action a)
		{
			answers.Add(a);
		}

		void Update()
		{
			Action[] now = answers.ToArray();
			answers.Clear();
			for (int i = 0; i <= now.Length - 1; i++) now[i]();
		}
	}
}
