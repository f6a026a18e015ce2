/*
 * Expects settings to be found by key whatever its case or surrounding spaces, and through a key
 * constant.
 */
using Xunit;

public class ConfigTests
{
	[Fact]
	public void ReadsTheShippedFileWithKeysInAnyCase ()
	{
		Assert.Equal(10f, Config.getFloat("airplanefirerate"));
		Assert.Equal(3, Config.getInt(" ENEMYHP "));
		Assert.Equal(1, Config.getInt(Config.BULLET_DAMAGE));
	}
}
