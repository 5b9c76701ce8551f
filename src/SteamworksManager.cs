using UnityEngine;
using Steamworks;

public class SteamworksManager : MonoBehaviour
{
    public static bool m_bInitialized;

    public void Awake()
    {
        // Outside Steam builds nothing is set up, and m_bInitialized stays false.
        if (!StoryParent.isSteam)
        {
            return;
        }

        // First do a very simple restart check just in case the .exe is launched from outside of Steam.
        // For more info: https://partner.steamgames.com/doc/sdk/api#SteamAPI_RestartAppIfNecessary
        try
        {
            if (SteamAPI.RestartAppIfNecessary(AppId_t.Invalid))
            {
                Application.Quit();
                return;
            }
        }
        catch (System.DllNotFoundException e)
        { // We catch this exception here, as it will be the first occurrence of it.
            Debug.LogError("[Steamworks.NET] Could not load [lib]steam_api.dll/so/dylib. It's likely not in the correct location. Refer to the README for more details.\n" + e, this);
            Application.Quit();
            return;
        }

        // Initializes the Steamworks API.
        // If this returns false then this indicates one of the following conditions:
        // [*] The Steam client isn't running. A running Steam client is required to provide implementations of the various Steamworks interfaces.
        // [*] Steam isn't logged into a Steam account, which is required to initialize the game server interfaces (which you don't need in a client game).
        // [*] Steam isn't running in the same account context (EUniverse) as this version/branch of the game.
        // [*] The launching user doesn't own a license for the game.
        m_bInitialized = SteamAPI.Init();
        if (!m_bInitialized)
        {
            Debug.LogError("[Steamworks.NET] SteamAPI_Init() failed. Refer to Valve's documentation or the comment above this line for more information.", this);
            return;
        }

        // Kept across scene loads only after Init succeeded.
        DontDestroyOnLoad(this.gameObject);
    }

    /// <summary>
    /// Awards an achievement only if it is not yet unlocked and Steam initialized. Any exception is
    /// swallowed, so a failure leaves no trace.
    /// </summary>
    public static void SetAchieve(string achieve)
    {
        if (!StoryParent.isSteam)
        {
            return;
        }
        bool gotIt = false;
        try
        {
            SteamUserStats.GetAchievement(achieve, out gotIt);
            if (m_bInitialized)
            {
                if (!gotIt)
                {
                    SteamUserStats.SetAchievement(achieve);
                    // StoreStats sends the unlock to Steam; SetAchievement alone only changes it
                    // locally.
                    SteamUserStats.StoreStats();
                }
            }
        } catch
        {

        }
    }

}
