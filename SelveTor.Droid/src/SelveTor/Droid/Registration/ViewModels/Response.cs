/*
 * An immutable success or failure result. Setters are private, and the two factory methods return
 * new instances instead of changing the one they are called on. The public constructor gives
 * IsSuccess false and a null ErrorMessage.
 */
using System;
namespace SelveTor.Droid.Registration.ViewModels
{
    public class Response
    {
        public bool IsSuccess { get; private set; }
        public string ErrorMessage { get; private set; }

        public Response()
        {
        }

        private Response(bool isSuccess, String errorMessage)
        {
            this.IsSuccess = isSuccess;
            this.ErrorMessage = errorMessage;
        }

        public Response SetSuccessResult()
        {
            return new Response(true, null);
        }

        public Response SetFailResult(String errorMessage)
        {
            return new Response(false, errorMessage);
        }
    }
}
