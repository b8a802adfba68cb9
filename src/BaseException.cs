/*
 * Exception whose constructor can store a Windows error code in HResult, which WinErrorCode then
 * reads back.
 */
using System;

namespace ObtaTia.Base
{
    public class BaseException : Exception
    {
        public BaseException()
            : base()
        {
        }

        public BaseException( string message)
            : base( message)
        {
        }

        public BaseException( string message, int winError)
            : base(message)
        {
            HResult = winError;
        }

        /// <summary>
        /// Returns HResult as it stands, so when the two-argument constructor was not used this is
        /// the base Exception's default code.
        /// </summary>
        public int WinErrorCode
        {
            get { return this.HResult; }
        }
    }
}
