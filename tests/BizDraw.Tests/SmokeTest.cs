using Xunit;

namespace BizDraw.Tests
{
    public class SmokeTest
    {
        [Fact]
        public void Runs()
        {
            Assert.Equal(0.3937, BizDraw.Core.MeasureUnit.cm.Scale, 4);
        }
    }
}
