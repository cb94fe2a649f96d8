using Xunit;

namespace CYBEMEX.Tests
{
	public class SmokeTests
	{
		[Fact]
		public void ErrorServiceLoads()
		{
			Assert.NotNull(typeof(CYBEMEX.CDBService));
		}
	}
}
