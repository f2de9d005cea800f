using UnityEngine;
using Soomla.Store;

public class SoomlaSetApiKey : MonoBehaviour {

    public string fullApiKey = string.Empty;
    public string freeApiKey = string.Empty;

	void Awake () {

        #if PAID_VERSION
		StoreSettings.AndroidPublicKey = fullApiKey;
        #else
        StoreSettings.AndroidPublicKey = freeApiKey;
        #endif
	}
}
