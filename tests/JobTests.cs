/*
 * Each test starts the built example as its own dotnet process, writes all its commands at once,
 * and then closes standard input so the host's read loop ends. It checks the printed text. Tests
 * that read or write files run in a new temporary folder holding a small PNG. This works because
 * "share" and "pick" take paths relative to the working folder, and persistentDataPath is that
 * folder, where the saved portrait lands. Since the output holds only changed positions, log lines
 * and printed return values, the assertions match exact substrings, their order, or their counts.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using StbImageSharp;
using StbImageWriteSharp;
using Xunit;

/// <summary>
/// The jobs of shared/DESIGN.md, each through the built example as a user runs it: commands on its
/// standard input, its output read back.
/// </summary>
public class JobTests {

	static string Run(string commands, string folder = null) {
		var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Example.dll")) {
			RedirectStandardInput = true, RedirectStandardOutput = true,
			WorkingDirectory = folder ?? AppContext.BaseDirectory
		};
		using (var process = Process.Start(start)) {
			process.StandardInput.Write(commands);
			// Without closing, the host's ReadLine would wait for more input and the process would
			// not exit.
			process.StandardInput.Close();
			// The output is read to its end before waiting, so a full output pipe cannot stall the
			// child. The 30-second limit makes a hung host fail the test instead of blocking it.
			var output = process.StandardOutput.ReadToEnd();
			Assert.True(process.WaitForExit(30000));
			return output;
		}
	}

	/// <summary>
	/// Escaping makes the text count literally, so dots and brackets in it match only themselves.
	/// </summary>
	static int Count(string output, string text) { return Regex.Matches(output, Regex.Escape(text)).Count; }

	/// <summary>A new folder holding a 2x3 picture, pic.png.</summary>
	static string FolderWithPicture() {
		var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
		Directory.CreateDirectory(folder);
		// Only the 2x3 size is checked later; the pixel bytes are left as allocated.
		using (var file = File.Create(Path.Combine(folder, "pic.png")))
			new ImageWriter().WritePng(new byte[2 * 3 * 4], 2, 3, StbImageWriteSharp.ColorComponents.RedGreenBlueAlpha, file);
		return folder;
	}

	[Fact]
	public void OrbitCameraTurnsPansAndZooms() {
		var output = Run("frame\nmouse 0 100 100\nframe\nmouse 0 120 -300\nframe\nrelease\n"
			+ "mouse 2 0 0\nframe\nmouse 2 0 10\nframe\nrelease\nwheel 0.1\nframe\nwheel 1\nframe\n");
		// This is the first frame's camera: (0, 212.13, −212.13) lies 300 from the origin, and its
		// forward axis points straight back at the origin.
		Assert.Contains("camera (0.00, 212.13, -212.13) (0.00, -0.71, 0.71)", output);
		Assert.Contains("camera (-0.91, 299.95, -5.16) (0.00, -1.00, 0.02)", output); // ry 10, pitch held at 89
		Assert.Contains("camera (-3.51, 299.95, -19.93) (0.00, -1.00, 0.02)", output); // 10 px pans 15 along ry
		Assert.Contains("camera (-3.42, 269.96, -19.41) (0.00, -1.00, 0.02)", output); // zoom 270
		Assert.Contains("camera (-2.64, 10.00, -14.94) (0.00, -1.00, 0.02)", output); // zoom held at 10
	}

	[Fact]
	public void WalkerWalksRunsLooksAndRemovesOrbitCamera() {
		// From the asserted positions below, one second of W moves the walker 4. The run after the
		// double tap covers 20 in one second along a 20-degree heading: 20·sin20 ≈ 6.84 across and
		// 20·cos20 ≈ 18.79 forward, from z 24 to 42.79.
		var output = Run("walk\nkey W\nframe 60\nrelease\nkey LeftShift\nkey W\nframe 60\nrelease\n"
			+ "send camera UpdateTransform\nmouse 0 0 0\nframe\nmouse 0 100 0\nframe\nrelease\nframe\nmouse 0 100 0\nframe 60\n");
		Assert.Contains("walker (0.00, 0.00, 4.00)", output);
		Assert.Contains("camera (0.00, 0.80, 4.00) (0.00, 0.00, 1.00)", output);
		Assert.Contains("walker (0.00, 0.00, 24.00)", output); // Shift: 20 a second
		Assert.Contains("camera has no receiver for UpdateTransform", output);
		// (0.34, 0, 0.94) is (sin 20°, 0, cos 20°).
		Assert.Contains("camera (0.00, 0.80, 24.00) (0.34, 0.00, 0.94)", output); // 100 px turn 20 degrees
		Assert.Contains("walker (6.84, 0.00, 42.79)", output); // double tap runs at 20 while held
	}

	[Fact]
	public void LookAtFacesTheTarget() {
		// From (0, 0, 5) to (3, 5, 9) is (3, 5, 4), of length √50 ≈ 7.07, which gives (0.42, 0.71,
		// 0.57).
		Assert.Contains("lookat (0.00, 0.00, 5.00) (0.42, 0.71, 0.57)", Run("target 3 5 9\nframe\n"));
	}

	[Fact]
	public void LookAt0FacesTheOrigin() {
		Assert.Contains("lookat0 (10.00, 0.00, 0.00) (-1.00, 0.00, 0.00)", Run("frame\n"));
	}

	[Fact]
	public void EscapeQuits() {
		// The frame still runs and prints the camera, but no "False" appears because the host
		// reads no line after quitting.
		var output = Run("key Escape\nframe\nsend gpgs IsSignedIn\n");
		Assert.Contains("camera (0.00, 212.13, -212.13)", output);
		Assert.DoesNotContain("False", output);
	}

	[Fact]
	public void AwakeIsLoggedAtLoadAndStartBeforeTheFirstUpdate() {
		// "mark" is not a command, so its error line marks where loading ended in the output and
		// the first frame began.
		var output = Run("mark\nframe\n");
		Assert.True(output.IndexOf("TestAwake: Awake") < output.IndexOf("unknown command mark"));
		Assert.True(output.IndexOf("unknown command mark") < output.IndexOf("TestAwake: Start"));
	}

	[Fact]
	public void IconShowsTheIosTexture() {
		// With no input only the load runs, so the line comes from the scene's Awake calls.
		Assert.Contains("icon shows ios (1x1)", Run(""));
	}

	[Fact]
	public void StoreGetsTheFreeKey() {
		var output = Run("frame\n");
		Assert.Contains("SoomlaStore.Initialize with key free-key", output);
		Assert.DoesNotContain("full-key", output);
	}

	[Fact]
	public void CatalogueIsRegisteredThenRestored() {
		var output = Run("frame\n");
		// The pattern matches only catalogue lines of the form "itemId (SomethingVG): product at
		// price".
		Assert.Equal(14, Regex.Matches(output, @"^\w+ \(\w+VG\): \w+ at [\d.]+", RegexOptions.Multiline).Count);
		Assert.Contains("MegaPack (LifetimeVG): mega_pack at 9.99", output);
		Assert.True(output.IndexOf("MegaPack") < output.IndexOf("SoomlaStore.RestoreTransactions: nothing owned"));
	}

	[Fact]
	public void BothRespawnPacksCreditTheSingleUseLives() {
		var output = Run("frame\n");
		Assert.Contains("RespawnLivesPack3 (SingleUsePackVG): respawn_lives_pack3 at 0.3, credits 4 x RespawnLives (SingleUseVG)", output);
		Assert.Contains("RespawnLivesPack8 (SingleUsePackVG): respawn_lives_pack8 at 0.6, credits 10 x RespawnLives (SingleUseVG)", output);
	}

	[Fact]
	public void SignInAndOutAreKnown() {
		var output = Run("frame\nsend gpgs IsSignedIn\nsend gpgs SignIn_r\nsend gpgs IsSignedIn\nsend gpgs SignOut_r\nsend gpgs IsSignedIn\n");
		Assert.Contains("False\nUM_GameServiceManager.Connect\nTrue\nUM_GameServiceManager.Disconnect\nFalse\n", output);
	}

	[Fact]
	public void AchievementsReachTheService() {
		var output = Run("frame\nsend gpgs UnlockAchievement_r first\nsend gpgs IncrementAchievement_r many 25\nsend gpgs ShowAchievements_r\n");
		// The 25 sent as a number reaches the service as 0.25.
		Assert.Contains("UM_GameServiceManager.UnlockAchievement first\nUM_GameServiceManager.IncrementAchievement many 0.25\n"
			+ "UM_GameServiceManager.ShowAchievementsUI\n", output);
	}

	[Fact]
	public void LeaderboardsReachTheService() {
		var output = Run("frame\nsend gpgs SubmitScore_r best 1500\nsend gpgs ShowLeaderboard_r best\nsend gpgs ShowLeaderboards_r\n");
		Assert.Contains("UM_GameServiceManager.SubmitScore best 1500\nUM_GameServiceManager.ShowLeaderBoardUI best\n"
			+ "UM_GameServiceManager.ShowLeaderBoardsUI\n", output);
	}

	[Fact]
	public void OneGameServicesObjectOutlivesTheScene() {
		// The Disconnect that follows True comes from the kept object, which is still signed in
		// after "load". Exactly one Disconnect means the sign-out reached a single receiver.
		var output = Run("frame\nsend gpgs SignIn_r\nload\nframe\nsend gpgs IsSignedIn\nsend gpgs SignOut_r\n");
		Assert.Contains("True\nUM_GameServiceManager.Disconnect\n", output);
		Assert.Equal(1, Count(output, "Disconnect"));
	}

	[Fact]
	public void PhotoIsShared() {
		var output = Run("share pic.png\n", FolderWithPicture());
		Assert.Contains("UM_ShareUtility.ShareMedia Share | ", output);
		Assert.Contains("Check my new plane skin! | 2x3", output);
	}

	[Fact]
	public void EachShowShowsOneInterstitial() {
		// Each Show is expected to load one interstitial as well as show one, three of each for
		// three sends.
		var output = Run("send game Show\nsend game Show\nsend game Show\n");
		Assert.Equal(3, Count(output, "GoogleMobileAd.ShowInterstitialAd"));
		Assert.Equal(3, Count(output, "GoogleMobileAd.LoadInterstitialAd"));
	}

	[Fact]
	public void PortraitFromTheGalleryIsShownAndSaved() {
		var folder = FolderWithPicture();
		var output = Run("pick pic.png\nclick portrait\n", folder);
		Assert.Contains("Load image succesfull: [2,3]\nportrait shows pic.png (2x3)", output);
		// The JPEG is found in the test's folder because the host's working folder is its
		// persistent data path.
		var saved = ImageResult.FromMemory(File.ReadAllBytes(Path.Combine(folder, "CustomPortrait.jpg")));
		Assert.Equal((2, 3), (saved.Width, saved.Height));
	}

	[Fact]
	public void CancelledPickSavesNothingAndLeavesNoHandler() {
		// The failed pick comes before "mark" and the good one after it. A single "Load image"
		// line after the mark shows that the cancelled pick printed nothing and that the second
		// click did not also run a handler left from the first.
		var output = Run("pick missing.png\nclick portrait\nmark\npick pic.png\nclick portrait\n", FolderWithPicture());
		Assert.True(output.IndexOf("unknown command mark") < output.IndexOf("Load image"));
		Assert.Equal(1, Count(output, "Load image"));
	}
}
