using Velrivel.Common;
using Xunit;

namespace CMSApp.Tests
{
    public class AppVersionTests
    {
        [Fact]
        public void VersionIsTheReleaseTheAppReports()
        {
            Assert.Equal("4.8", AppVersion.GetVersion());
        }
    }
}
