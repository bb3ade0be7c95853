/*
 * Describes an error to show: title, message, action label, whether it can be closed, and an async
 * action to run.
 */
using System.Threading.Tasks;

namespace SelveTor.Droid.Registration.Views
{
    public interface IErrorContent
    {
        bool ErrorCanClose { get; }

        string ErrorActionName { get; }

        string ErrorTitle { get; }

        string ErrorMessage { get; }

        Task ErrorActionAsync();
    }
}
