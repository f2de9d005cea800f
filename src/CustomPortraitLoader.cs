using UnityEngine;
using System.IO;

/// <summary>
/// Where the portrait picked from the gallery is kept, as a JPEG.
/// </summary>
public static class CustomPortraitLoader {
	public static string GetPath() {
		return Path.Combine(Application.persistentDataPath, "CustomPortrait.jpg");
	}
}
