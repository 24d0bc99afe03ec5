/*
 * Read-only description of one saved game, exposed through getters only: its identity and open
 * state, display text and cover image, and its total play time and last modification.
 */
using System;

namespace GooglePlayGames.BasicApi.SavedGame
{
    public interface ISavedGameMetadata
    {

        bool IsOpen
        {
            get;
        }


        string Filename
        {
            get;
        }

        string Description
        {
            get;
        }

        string CoverImageURL
        {
            get;
        }


        TimeSpan TotalTimePlayed
        {
            get;
        }


        DateTime LastModifiedTimestamp
        {
            get;
        }

    }
}
