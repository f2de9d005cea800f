using UnityEngine;

/// <summary>
/// Share photo bridge.
/// </summary>
public class SharePhotoBridge : MonoBehaviour {
	
	/// <summary>
	/// The cast assumes the texture is a Texture2D; any other Texture type throws.
	/// </summary>
	void Share(Texture screenTex) {
		UM_ShareUtility.ShareMedia("Share","#SkyBaron Check my new plane skin!",(Texture2D)screenTex);
	}
}
