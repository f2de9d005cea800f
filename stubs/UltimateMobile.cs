// Stand-in for Ultimate Mobile (game services, sharing, gallery) and GoogleMobileAd (ads), services
// and a device that can't be had here: only the members that src/ and the host call. Each call prints
// its name and arguments; the gallery gives the picture from the file that the host chose with `pick`.
using System;
using System.IO;
using UnityEngine;

public static class SA_Singleton<T> where T : new() {
	static T s_instance;

	public static T instance { get { return s_instance == null ? (s_instance = new T()) : s_instance; } }
}

public class UM_GameServiceManager {
	public static event Action OnPlayerConnected;
	public static event Action OnPlayerDisconnected;

	static void Log(string call) { Debug.Log("UM_GameServiceManager." + call); }

	public void Connect() {
		Log("Connect");
		OnPlayerConnected?.Invoke();
	}

	public void Disconnect() {
		Log("Disconnect");
		OnPlayerDisconnected?.Invoke();
	}

	public void UnlockAchievement(string id) { Log("UnlockAchievement " + id); }
	public void IncrementAchievement(string id, float percentage) { Log("IncrementAchievement " + id + " " + percentage); }
	public void ShowAchievementsUI() { Log("ShowAchievementsUI"); }
	public void SubmitScore(string leaderboardId, long score) { Log("SubmitScore " + leaderboardId + " " + score); }
	public void ShowLeaderBoardUI(string leaderboardId) { Log("ShowLeaderBoardUI " + leaderboardId); }
	public void ShowLeaderBoardsUI() { Log("ShowLeaderBoardsUI"); }
}

public static class UM_ShareUtility {
	public static void ShareMedia(string caption, string message, Texture2D texture) {
		Debug.Log("UM_ShareUtility.ShareMedia " + caption + " | " + message + " | " + texture.width + "x" + texture.height);
	}
}

public class UM_ImagePickResult {
	public bool IsSucceeded;
	public Texture2D image;
}

public class UM_Camera {
	public event Action<UM_ImagePickResult> OnImagePicked;

	/// <summary>The file that the gallery gives; set by the host's `pick`.</summary>
	public string galleryFile;

	/// <summary>No file, or one that does not decode, is a cancelled pick.</summary>
	public void GetImageFromGallery() {
		var result = new UM_ImagePickResult();
		if (File.Exists(galleryFile)) {
			result.image = new Texture2D(1, 1) { name = Path.GetFileName(galleryFile) };
			result.IsSucceeded = result.image.LoadImage(File.ReadAllBytes(galleryFile));
		}
		OnImagePicked?.Invoke(result);
	}
}

public static class GoogleMobileAd {
	public static event Action OnInterstitialLoaded;
	public static event Action OnInterstitialOpened;
	public static event Action OnInterstitialClosed;

	public static void Init() { Debug.Log("GoogleMobileAd.Init"); }

	/// <summary>Loads at once.</summary>
	public static void LoadInterstitialAd() {
		Debug.Log("GoogleMobileAd.LoadInterstitialAd");
		OnInterstitialLoaded?.Invoke();
	}

	public static void ShowInterstitialAd() {
		Debug.Log("GoogleMobileAd.ShowInterstitialAd");
		OnInterstitialOpened?.Invoke();
		OnInterstitialClosed?.Invoke();
	}
}
