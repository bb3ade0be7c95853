using System.Collections.Generic;

namespace Library.SelveTor.Shared.Torvarel.Tags.BaseTags.Interface
{
    /// <summary>
    /// Tracks a sequence of screens. InitialView starts the sequence and LoadNextView moves it on
    /// by one.
    /// </summary>
    internal interface IBaseMultipageTag
    {
        /// <summary>
        /// Initialises the initial starting screen for the screens
        /// </summary>
        /// <returns>general purpose dictionay used to pass across Torvarel</returns>
        Dictionary<string, object> InitialView();

        /// <summary>
        /// Moves the screen on by 1 in the sequence. 
        /// </summary>
        /// <param name="view">Next view to track</param>
        /// <returns>general purpose dictionay used to pass across Torvarel</returns>
        Dictionary<string, object> LoadNextView(string view);
    }
}
