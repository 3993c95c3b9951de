using iUtility;
using Xunit;

namespace Tests.iUtilityTests
{
    public class MirrorImageTests
    {
        [Fact]
        public void DirectionCheckNeedsEveryBitOfTheFlag()
        {
            Assert.True(iData.DirectionCheck(iEnum.Direction.All, iEnum.Direction.TopLeft));
            Assert.True(iData.DirectionCheck(iEnum.Direction.TopLeft, iEnum.Direction.Left));
            Assert.False(iData.DirectionCheck(iEnum.Direction.Left, iEnum.Direction.LeftRight));
        }
    }
}
