// Stand-in for the Google Play Games plug-in's platform: it answers through the Social stand-in.
using UnityEngine;

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();

        /// <summary>
        /// Makes this platform the one behind Social; here Social already is.
        /// </summary>
        public static void Activate()
        {
        }

        public bool IsAuthenticated()
        {
            return Social.localUser.authenticated;
        }
    }
}
