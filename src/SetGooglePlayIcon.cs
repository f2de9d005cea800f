using UnityEngine;

public class SetGooglePlayIcon : MonoBehaviour {

	public Material material;

	public Texture androidTex;
	public Texture iosTex;
	void Awake () {
		#if UNITY_ANDROID
			material.mainTexture = androidTex;
		#else
			material.mainTexture = iosTex;
		#endif
	}
}
