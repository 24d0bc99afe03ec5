/*
 * Settles a save conflict once ChooseMetadata receives the chosen version's metadata.
 */
namespace GooglePlayGames.BasicApi.SavedGame
{
    public interface IConflictResolver
    {

        void ChooseMetadata(ISavedGameMetadata chosenMetadata);
    }
}
