// Stand-in for the billing library (Soomla.Store). It answers unpaid: buying gives nothing and
// restoring restores nothing. Only a test's own call to GiveItem gives an item.
using System.Collections.Generic;
using UnityEngine;

namespace Soomla.Store {
	/// <summary>An item of the store: its name, description and id.</summary>
	public class VirtualItem {
		public string Name, Description, ItemId;
		public VirtualItem(string name, string description, string itemId) { Name = name; Description = description; ItemId = itemId; }
	}

	public static class StoreInventory {
		static readonly Dictionary<string, int> stan = new Dictionary<string, int>();
		/// <summary>Asks the store to buy the item; the purchase is never paid here.</summary>
		public static void BuyItem(string itemId) { Engine.Loguj("BuyItem " + itemId + ": not paid"); }
		public static int GetItemBalance(string itemId) { return stan.TryGetValue(itemId, out int n) ? n : 0; }
		public static void GiveItem(string itemId, int amount) { stan[itemId] = GetItemBalance(itemId) + amount; }
		public static void TakeItem(string itemId, int amount) { stan[itemId] = System.Math.Max(0, GetItemBalance(itemId) - amount); }
	}

	public static class SoomlaStore {
		public static void RestoreTransactions() { Engine.Loguj("RestoreTransactions: nothing to restore"); }
	}
}
