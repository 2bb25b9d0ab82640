using Xunit;
using static Play;

public class MenuTests
{
	[Fact]
	public void PlayLoadsTheLevelList()
	{
		Load("menu");
		Tap(450, 190);
		Assert.EndsWith("loaded menu\nloaded levels\n", Printed.Replace("\r", ""));
	}
}
