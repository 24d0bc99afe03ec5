/*
 * Choices for settling save conflicts: longest playtime, the original, or the unmerged copy.
 */
namespace GooglePlayGames.BasicApi.SavedGame
{
    public enum ConflictResolutionStrategy
    {
        UseLongestPlaytime,
        UseOriginal,
        UseUnmerged,
    }
}
