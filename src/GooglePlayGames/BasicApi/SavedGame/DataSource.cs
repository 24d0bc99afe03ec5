/*
 * Where saved-game reads come from: cache or network, or network only.
 */
using GooglePlayGames.BasicApi;

namespace GooglePlayGames.BasicApi.SavedGame
{
    public enum DataSource {
        ReadCacheOrNetwork = 0,
        ReadNetworkOnly = 1,
    }
   
}
