using Xunit;

// The start: the example builds the scenes and plays the player's commands.
public class StartTests
{
	[Fact]
	public void AFreshProfileOpensTheMainMenuAndStartLeadsThroughLoadingToTheTrackChoice()
	{
		Play.Fresh();
		Assert.Equal("IntroMenu", Play.Scene);
		Assert.True(Play.Shows("Label: Player: Guest"));
		Assert.Equal(3f, PlayerPrefsLogic.GetFloat("AcceleratorSensitivity"));
		Play.Do("click Start", "frames 1");
		Assert.Equal("Loading", Play.Scene);
		Assert.True(Play.Shows("Label: Loading..."));
		Play.Do("frames 1");
		Assert.Equal("SelectTrack", Play.Scene);
		Assert.True(Play.Shows("Button: Germany"));
		Play.NoFault();
	}
}
