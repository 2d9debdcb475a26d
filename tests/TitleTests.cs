/*
 * Checks the title screen: New Game writes a first-run save and Load Game keeps the saved
 * progress, each then opening the menu; its buttons slide in and pulse before the scene changes.
 */
using Xunit;

public class TitleTests
{
	[Fact]
	public void NewGameWritesTheFirstRunSaveAndOpensTheMenu()
	{
		// Wave 3 is stored so New Game is seen to reset it to 1.
		Play.Start("TitlePage", "currentWaveNoScene1=3");
		string output = Play.Run("frames 90\ntap NewGame_Btn\nframes 30\nprefs");
		Assert.Contains("Scene MenuPage", output);
		Assert.Contains("unlockdGuns = 2", output);
		Assert.Contains("moneyInTheBank = 0\n", output);
		Assert.Contains("currentWaveNoScene1 = 1", output);
		Assert.Contains("isLoadGame = 0", output);
	}

	[Fact]
	public void LoadGameKeepsTheWavesAndSetsIsLoadGame()
	{
		Play.Start("TitlePage", "unlockdGuns=5", "currentWaveNoScene1=3");
		string output = Play.Run("frames 90\ntap LoadGame_Btn\nframes 30\nprefs");
		Assert.Contains("Scene MenuPage", output);
		Assert.Contains("isLoadGame = 1", output);
		Assert.Contains("currentWaveNoScene1 = 3", output);
		Assert.Contains("unlockdGuns = 5", output);
	}

	[Fact]
	public void ButtonsSlideInToTheirPlaceAndATappedOnePulsesBeforeItsSceneOpens()
	{
		Play.Start("TitlePage");
		Assert.Contains("GUITexture NewGame_Btn NewGame_Btn (512, 1240, 256, 80)", Play.Run("frames 1\nshow"));
		// The button starts 800 pixels below its place, at y 1240, and reaches 440 by frame 90.
		Assert.Contains("GUITexture NewGame_Btn NewGame_Btn (512, 440, 256, 80)", Play.Run("frames 89\nshow"));
		string pressed = Play.Run("tap NewGame_Btn\nframes 10\nshow");
		Assert.DoesNotContain("Scene MenuPage", pressed);
		// 10 frames into the pulse the title is still open and the button has left its resting
		// rectangle.
		Assert.DoesNotContain("(512, 440, 256, 80)", pressed);
		Assert.Contains("Scene MenuPage", Play.Run("frames 10"));
	}
}
