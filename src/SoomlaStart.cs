/*
 * Registers the PurcharableItems catalog with the store, then restores earlier transactions.
 */
using UnityEngine;
using Soomla.Store;

public class SoomlaStart : MonoBehaviour {
	void Start () {
		SoomlaStore.Initialize(new PurcharableItems());
        SoomlaStore.RestoreTransactions();
	}
}
