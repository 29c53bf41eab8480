/*
 * Message carrying an error title and text, built from plain text with the title "Error", or from
 * an exception.
 */
namespace JenkinsController.Framework
{
    using System;

    internal class ErrorMessage
    {
        public ErrorMessage()
        {
        }

        public ErrorMessage(string message)
        {
            this.Message = message;
            this.Title = "Error";
        }

        public ErrorMessage(Exception exception)
        {
            // The title becomes the exception's runtime type name, e.g. InvalidOperationException.
            this.Message = exception.Message;
            this.Title = exception.GetType().Name;
        }

        public string Title { get; set; }

        public string Message { get; set; }
    }
}
