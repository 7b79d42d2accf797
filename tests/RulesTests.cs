/*
 * Calls the static rule helpers directly on a fresh profile, covering time formatting, part sums,
 * car and country lookups, preference key names and the plain and crypted array stores. No frames
 * run; each answer comes straight from the call.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Job 26: the game's rules under the screens.
public class RulesTests
{
	public RulesTests() { Play.Fresh(); }

	[Fact]
	public void TimeIsShownAsMinutesSecondsAndHundredths()
	{
		// 125.456 s is 2 minutes and 5.456 s, which rounds to hundredths as 05.46, with the
		// seconds padded to two digits.
		Assert.Equal("2:05.46", GameLogic.getTimeFloatToString(125.456f));
		Assert.Equal("0:50.00", GameLogic.getTimeFloatToString(50f));
	}

	[Fact]
	public void UpgradesAddToFactoryLevelsAndAMismatchGivesZeros()
	{
		// Sums element by element: factory 0,0,1,1 plus bought 1,0,2,0 gives 1,0,3,1.
		Assert.Equal(new[] { 1, 0, 3, 1 }, SponsorsAndPartsLogic.sumUpgrades(new[] { 0, 0, 1, 1 }, new[] { 1, 0, 2, 0 }));
		// Arrays of different lengths give zeros as long as the first array, and an error line is
		// printed.
		Assert.Equal(new[] { 0, 0, 0, 0 }, SponsorsAndPartsLogic.sumUpgrades(new[] { 0, 0, 1, 1 }, new[] { 1, 2 }));
		Assert.Contains("Error: FactoryPArts and BuyedParts hasn't same length", Host.Output);
	}

	[Fact]
	public void EachCountryHasItsOwnCar()
	{
		Assert.Equal("Skoda130RSR_Experimental", SponsorsAndPartsLogic.GetCarAssignedToCountry("Germany"));
		Assert.Equal("FordEscortMK2", SponsorsAndPartsLogic.GetCarAssignedToCountry("France"));
		// A country with no car gives an empty string.
		Assert.Equal("", SponsorsAndPartsLogic.GetCarAssignedToCountry("Israel"));
	}

	[Fact]
	public void PartLevelsAreKeyedByTheSavedCar()
	{
		Assert.Equal("Skoda130RSR_Experimental-TURBO", SponsorsAndPartsLogic.getPartPPName(Parts.TURBO));
		PlayerPrefsLogic.SetInt(PlayerPrefsLogic.Car, 1);
		// The key follows the saved car index: 0 by default gives the Skoda and 1 the Ford. These
		// names differ from CarProperties.Name, which is Elbo-M2 for id 1.
		Assert.Equal("FordEscortMK2-ENGINE", SponsorsAndPartsLogic.getPartPPName(Parts.ENGINE));
	}

	[Fact]
	public void CarsAreFoundByNameAndById()
	{
		Assert.Equal("Fiva-1300cc", new CarProperties((int?)null).Name);
		CarProperties elbo = new CarProperties(1);
		Assert.Equal("Elbo-M2", elbo.Name);
		Assert.False(elbo.isActive);
		Assert.Equal("France", elbo.homeCountry);
		Assert.Equal("CarLogo", new CarProperties("Skoda130RSR_Experimental").Logo.name);
		// An unknown name gives an inactive car with no parts rather than throwing.
		CarProperties unknown = new CarProperties("Trabant");
		Assert.Null(unknown.Parts);
		Assert.False(unknown.isActive);
	}

	[Fact]
	public void CountriesAreFoundByName()
	{
		CountryProperties germany = new CountryProperties("Germany");
		Assert.Equal(0, germany.CountryId);
		Assert.Equal("GermanyTrack2SummerEvening", germany.SceneName);
		Assert.Equal(new[] { 52, 72, 79 }, germany.TrackTimes["Kassel"]);
		Assert.True(germany.isActive);
		CountryProperties france = new CountryProperties("France");
		Assert.Equal(1, france.CountryId);
		Assert.False(france.isActive);
		CountryProperties israel = new CountryProperties("Israel");
		Assert.Equal(2, israel.CountryId);
		Assert.Empty(israel.TrackList);
		Assert.False(israel.isActive);
		// An unknown country name gives id 0, the same as Germany.
		Assert.Equal(0, new CountryProperties("Atlantis").CountryId);
	}

	[Fact]
	public void CryptedAndPlainStoresKeepApartAndMissingKeysReadEmpty()
	{
		Assert.Equal("", PlayerPrefsLogic.GetString("nothing"));
		Assert.Equal(0, PlayerPrefsLogic.GetInt("nothing"));
		Assert.Empty(PlayerPrefsLogic.GetXString("nothing"));
		PlayerPrefsLogic.SetXString("scores", new[] { "a\tb\t1.00" });
		// Both calls use the key "scores" yet read back apart, so string arrays and crypted int
		// arrays are stored separately.
		PlayerPrefsLogic.SetXIntCrypto("scores", new[] { 7 });
		Assert.Equal(new[] { "a\tb\t1.00" }, PlayerPrefsLogic.GetXString("scores"));
		Assert.Equal(new[] { 7 }, PlayerPrefsLogic.GetXIntCrypto("scores"));
		PlayerPrefsLogic.SetXString("plain", new[] { "x" });
		// HasKey does not see an array saved with SetXString under its bare key.
		Assert.False(PlayerPrefsLogic.HasKey("plain"));
		Assert.Equal(1500, PlayerPrefsLogic.addPlayerPoints(1500));
		// addPlayerPoints returns the new total and subtracts negative amounts: 1500 − 500 = 1000.
		Assert.Equal(1000, PlayerPrefsLogic.addPlayerPoints(-500));
		Assert.True(PlayerPrefsLogic.HasKey(PlayerPrefsLogic.PlayerPoints));
	}

	[Fact]
	public void TheRaceReadsTheCountryAndTrackTheTrackScreenStored()
	{
		PlayerPrefsLogic.SetString("SelectedCountry", "Germany");
		PlayerPrefsLogic.SetString("GermanySelectedTrack", "Rotweg");
		Assert.Equal("Germany", PlayerPrefsLogic.GetCountryName());
		Assert.Equal("Rotweg", PlayerPrefsLogic.GetTrackName());
		// The reward key is the track name plus Reward, and the shortcut key is country, track and
		// Shortcuts.
		Assert.Equal("RotwegReward", PlayerPrefsLogic.GetRewardName());
		Assert.Equal("GermanyRotwegShortcuts", PlayerPrefsLogic.getShortcutsPPName("Germany", "Rotweg"));
	}
}
