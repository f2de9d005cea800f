/*
 * Wraps a game-services manager behind one persistent instance: the first copy to wake keeps
 * itself across scene loads and destroys any later copies. Sign-in state is not queried from the
 * service but tracked from its connect and disconnect events. Achievement, score and leaderboard
 * calls pass straight through, except incremental achievement progress, which is scaled first.
 */
using UnityEngine;
using System;

public class MyGPGS : MonoBehaviour
{
    private static MyGPGS s_Controller;
    private bool signedIn;

    public static MyGPGS Instance
    {
        get
        {
            // Null until some MyGPGS has run Awake.
            return s_Controller;
        }
    }

    private void Awake()
    {
        // A later copy is destroyed before it subscribes, so only the kept instance handles
        // connection events.
        if (s_Controller)
        {
            Destroy(this.gameObject);
            return;
        }

        DontDestroyOnLoad(this.gameObject);
        s_Controller = this;
        
        UM_GameServiceManager.OnPlayerConnected += OnPlayerConnected;
        UM_GameServiceManager.OnPlayerDisconnected += OnPlayerDisconnected;
    }

    void OnApplicationPause(Boolean on)
    {
    }

    public void SignIn()
    {
        SA_Singleton<UM_GameServiceManager>.instance.Connect();
    }

    public void SignOut()
    {
        SA_Singleton<UM_GameServiceManager>.instance.Disconnect();
    }

    private void OnPlayerConnected()
    {
        signedIn = true;
    }

    private void OnPlayerDisconnected()
    {
        signedIn = false;
    }

    /// <summary>
    /// Reports whether the player is signed in, as the last connection event told.
    /// </summary>
    public bool IsSignedIn()
    {
        return signedIn;
    }

    public void UnlockAchievement(string id)
    {
        SA_Singleton<UM_GameServiceManager>.instance.UnlockAchievement(id);
    }

    public void IncrementAchievement(string id, long count)
    {
        // count is scaled by 0.01 before sending; for example 25 becomes 0.25f.
        SA_Singleton<UM_GameServiceManager>.instance.IncrementAchievement(id, count * 0.01f);
    }

    public void ShowAchievements()
    {
        SA_Singleton<UM_GameServiceManager>.instance.ShowAchievementsUI();
    }

    public void SubmitScore(string id, long count)
    {
        SA_Singleton<UM_GameServiceManager>.instance.SubmitScore(id, count);
    }

    public void ShowLeaderboard(string id)
    {
        SA_Singleton<UM_GameServiceManager>.instance.ShowLeaderBoardUI(id);
    }

    public void ShowLeaderboards()
    {
        SA_Singleton<UM_GameServiceManager>.instance.ShowLeaderBoardsUI();
    }

    public void SaveToCloud(int key, string data)
    {
    }

    public void LoadFromCloud(int key, bool resolveFromServer)
    {
    }

    public string GetData(int key)
    {
        return string.Empty;
    }

    public bool IsDownloaded()
    {
        return false;
    }

    public void EnableDebug()
    {
    }
}
