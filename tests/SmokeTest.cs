using Xunit;

namespace Game.Tests
{
	public class SmokeTest
	{
		[Fact]
		public void StartReturnsZeroWithNoInput()
		{
			Assert.Equal(0, fukuya.main.AppMain.Main(new string[0]));
		}
	}
}
