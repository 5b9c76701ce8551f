// Stand-in for the Steam client's API (namespace Steamworks). Not Steamworks.NET: a plain replacement,
// written from what the scripts in src/ call. The Steam client is an app store that these machines lack,
// so this answers as for a user who does not own the game: Init fails, and nothing but a test's own call
// (through InternalsVisibleTo) can make the game owned.
using System.Collections.Generic;

namespace Steamworks
{
    public struct AppId_t
    {
        public static readonly AppId_t Invalid = new AppId_t(0);
        public uint m_AppId;

        public AppId_t(uint value)
        {
            m_AppId = value;
        }
    }

    public static class SteamAPI
    {
        internal static bool owned;
        internal static bool initialized;

        // No Steam client launched this program: a real app id would have to be started again through it.
        public static bool RestartAppIfNecessary(AppId_t unOwnAppID)
        {
            return unOwnAppID.m_AppId != AppId_t.Invalid.m_AppId;
        }

        public static bool Init()
        {
            initialized = owned;
            SteamUserStats.Load();
            return initialized;
        }
    }

    // Achievements are kept in memory, and only after a successful Init. SetAchievement changes the local
    // copy; StoreStats sends it on, and each Init loads only what was stored, so what was not stored is lost.
    public static class SteamUserStats
    {
        static HashSet<string> theAchieved = new HashSet<string>();
        static HashSet<string> theStored = new HashSet<string>();

        internal static void Load()
        {
            theAchieved = new HashSet<string>(theStored);
        }

        /// <summary>
        /// Any name counts here once initialized, while Steamworks returns false for a name not
        /// defined for the app.
        /// </summary>
        public static bool GetAchievement(string pchName, out bool pbAchieved)
        {
            pbAchieved = SteamAPI.initialized && theAchieved.Contains(pchName);
            return SteamAPI.initialized;
        }

        public static bool SetAchievement(string pchName)
        {
            return SteamAPI.initialized && theAchieved.Add(pchName);
        }

        public static bool StoreStats()
        {
            if (SteamAPI.initialized)
            {
                theStored.UnionWith(theAchieved);
            }
            return SteamAPI.initialized;
        }
    }
}
