/*
 * Saved-game picker result: positive values for selection or closing, negative values for
 * failures.
 */
namespace GooglePlayGames.BasicApi.SavedGame
{
    public enum SelectUIStatus
    {
        SavedGameSelected = 1,

        UserClosedUI = 2,

        InternalError = -1,

        TimeoutError = -2,

        AuthenticationError = -3,

        BadInputError = -4,
    }
}
