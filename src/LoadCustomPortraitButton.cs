/*
 * Lets a click pick a gallery image through UM_Camera, show it on the material and save it as a
 * JPEG at CustomPortraitLoader.GetPath().
 */
using UnityEngine;
using System.IO;

public class LoadCustomPortraitButton : MonoBehaviour {
	public Material material;
	public void OnMouseDown() 
	{
		SA_Singleton<UM_Camera>.instance.OnImagePicked += OnImage;
		SA_Singleton<UM_Camera>.instance.GetImageFromGallery ();
	}

	private void OnImage(UM_ImagePickResult result) {
		if(result.IsSucceeded) {

			Debug.Log ("Load image succesfull: [" + result.image.width + "," + result.image.height + "]");
			material.mainTexture = result.image;
			
			File.WriteAllBytes (CustomPortraitLoader.GetPath (), result.image.EncodeToJPG ());
		}
		// Runs on failure as well as success, so the handler is detached once a result arrives.
		SA_Singleton<UM_Camera>.instance.OnImagePicked -= OnImage;
	}
}
