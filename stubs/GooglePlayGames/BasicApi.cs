// Stand-in for the Google Play Games plug-in's types that the game's GooglePlayGames files name;
// no member of them is used.
namespace GooglePlayGames.BasicApi
{
    public interface OnStateLoadedListener
    {
    }
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
    public class Invitation
    {
    }

    public class TurnBasedMatch
    {
    }
}
