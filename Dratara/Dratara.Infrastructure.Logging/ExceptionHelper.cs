using System;

namespace Dratara.Infrastructure.Logging
{
    public static class ExceptionHelper
    {
        /// <summary>
        /// The text followed by the exception's message and those of its inner exceptions.
        /// </summary>
        public static string GetErrorText(string text, Exception exception)
        {
            var result = text;
            for (var e = exception; e != null; e = e.InnerException)
            {
                result += Environment.NewLine + e.Message;
            }
            return result;
        }
    }
}
