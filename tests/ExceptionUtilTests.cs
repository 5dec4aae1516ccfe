/*
 * Checks ExceptionUtil.ShouldSuppress on a connection-failure text, which it suppresses, and on an
 * ordinary error text, which it does not.
 */
namespace Caldalix.Host.SuiteManager.Tests
{
    using Caldalix.Suite;
    using Xunit;

    public class ExceptionUtilTests
    {
        [Fact]
        public void SuppressesOnlyTextsHoldingAConfiguredFragment()
        {
            ExceptionUtil exUtil = new ExceptionUtil();

            Assert.True(exUtil.ShouldSuppress("Error: ConnectFailure (Connection refused)"));
            Assert.False(exUtil.ShouldSuppress("Object reference not set to an instance of an object."));
            // Null gives false rather than an exception.
            Assert.False(exUtil.ShouldSuppress(null));
        }
    }
}
