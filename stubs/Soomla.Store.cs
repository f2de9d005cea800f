// Stand-in for the Soomla store (Soomla.Store), a billing service that can't be had here: only the
// members that src/ calls. It registers the catalogue and answers unpaid: no purchase is ever made.
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace Soomla.Store {

	public interface IStoreAssets {
		int GetVersion();
		VirtualCurrency[] GetCurrencies();
		VirtualGood[] GetGoods();
		VirtualCurrencyPack[] GetCurrencyPacks();
		VirtualCategory[] GetCategories();
	}

	public class VirtualCurrency { }

	public class VirtualCurrencyPack { }

	public class VirtualCategory { }

	public class PurchaseWithMarket {
		public string productId;
		public float price;

		public PurchaseWithMarket(string productId, float price) {
			this.productId = productId;
			this.price = price;
		}
	}

	public abstract class VirtualGood {
		public string name, description, itemId;
		public PurchaseWithMarket purchaseType;

		protected VirtualGood(string name, string description, string itemId, PurchaseWithMarket purchaseType) {
			this.name = name;
			this.description = description;
			this.itemId = itemId;
			this.purchaseType = purchaseType;
		}
	}

	public class LifetimeVG : VirtualGood {
		public LifetimeVG(string name, string description, string itemId, PurchaseWithMarket purchaseType)
			: base(name, description, itemId, purchaseType) { }
	}

	public class SingleUseVG : VirtualGood {
		public SingleUseVG(string name, string description, string itemId, PurchaseWithMarket purchaseType)
			: base(name, description, itemId, purchaseType) { }
	}

	/// <summary>Each purchase credits amount units of the good whose item id is goodItemId.</summary>
	public class SingleUsePackVG : VirtualGood {
		public string goodItemId;
		public int amount;

		public SingleUsePackVG(string goodItemId, int amount, string name, string description, string itemId, PurchaseWithMarket purchaseType)
			: base(name, description, itemId, purchaseType) {
			this.goodItemId = goodItemId;
			this.amount = amount;
		}
	}

	public static class StoreSettings {
		public static string AndroidPublicKey = string.Empty;
	}

	public static class SoomlaStore {
		static readonly Dictionary<string, VirtualGood> goods = new Dictionary<string, VirtualGood>();

		/// <summary>Registers the goods by item id; a pack's good must be registered too.</summary>
		public static void Initialize(IStoreAssets storeAssets) {
			Debug.Log("SoomlaStore.Initialize with key " + StoreSettings.AndroidPublicKey + ", version " + storeAssets.GetVersion());
			goods.Clear();
			foreach (var good in storeAssets.GetGoods()) goods[good.itemId] = good;
			foreach (var good in goods.Values) {
				var line = good.itemId + " (" + good.GetType().Name + "): " + good.purchaseType.productId + " at "
					+ good.purchaseType.price.ToString(CultureInfo.InvariantCulture);
				if (good is SingleUsePackVG pack) {
					var credited = goods[pack.goodItemId];
					line += ", credits " + pack.amount + " x " + credited.itemId + " (" + credited.GetType().Name + ")";
				}
				Debug.Log(line);
			}
		}

		public static void RestoreTransactions() {
			Debug.Log("SoomlaStore.RestoreTransactions: nothing owned, nothing restored");
		}
	}
}
