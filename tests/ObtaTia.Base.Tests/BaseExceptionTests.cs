/*
 * BaseException's Windows error code.
 */
using Xunit;

namespace ObtaTia.Base.Tests
{
    /// <summary>
    /// Tests of BaseException.
    /// </summary>
    public class BaseExceptionTests
    {
        [Fact]
        public void WinErrorCodeReadsBackGivenCode()
        {
            Assert.Equal(5, new BaseException("denied", 5).WinErrorCode);
        }
    }
}
