/*
 * Builds the track data for one country: sponsor names, track names, the scene to load, per-track
 * points, an active flag and three-entry time tables keyed by track name. Countries other than
 * France and Germany get only a CountryId.
 */
using UnityEngine;
using System.Collections.Generic;
[System.Serializable]
public class CountryProperties
{
	public string [] TrackSponsors;
	/// <summary>
	/// TrackList starts as an empty array, so callers can read Length safely for an unknown
	/// country. TrackSponsors, SceneName and TrackPoints stay null in that case.
	/// </summary>
	public string [] TrackList = new string[0];
	public string SceneName; 
	public int CountryId ;

	public int [] TrackPoints ;
	public bool isActive;
	public Dictionary<string, int[]> TrackTimes = new Dictionary<string, int[]>();//tracklist, new int []{ gold, silver, bronze}

	/// <summary>
	/// CountryId is the enum index whose name equals the given string; it stays 0 for an unknown
	/// name. A country without data keeps an empty TrackList and is not active.
	/// </summary>
	public CountryProperties(string country)
	{
		// The loop casts each index to Countries, so it finds a match only while the enum values
		// run from 0 without gaps.
		for(int i = 0; i< System.Enum.GetValues(typeof(Countries)).Length; i++)
			{
				if(country == ((Countries)i).ToString()){
					CountryId = i;
				}
			}


	if(country == Countries.France.ToString())
	{
		TrackSponsors = new string[] {Sponsors.Klatt.ToString(), Sponsors.RSG.ToString(),  Sponsors.UPower.ToString()};
		// These names carry a "1" suffix, so they never collide with the Germany names when used
		// as TrackTimes keys.
		TrackList = new string[] {"Kassel1", "Wolfsburg1", "Rotweg1" , "Schime1" , "Zaberfeld1" , "Sulzfeld1"}; 
		SceneName = "FranceTrack";
		// There is one entry per TrackList track, in the same order.
		TrackPoints =  new int[] {2, 8, 12, 18, 23, 26} ;
		isActive = false;
		
		// The keys come from TrackList so that they stay in line with it. For example, Kassel1
		// maps to 58, 62 and 67.
		TrackTimes[TrackList[0]] = new int[]{58, 62, 67};
		TrackTimes[TrackList[1]] = new int[]{38, 40, 45};
		TrackTimes[TrackList[2]] = new int[]{48, 52, 58};
		TrackTimes[TrackList[3]] = new int[]{62, 65, 69};
		TrackTimes[TrackList[4]] = new int[]{82, 85, 89};
		TrackTimes[TrackList[5]] = new int[]{69, 72, 79};
		
		
	}
	else if(country == Countries.Germany.ToString())
	{
		TrackSponsors = new string[] {Sponsors.Klatt.ToString(), Sponsors.RSG.ToString(),  Sponsors.UPower.ToString()};
		TrackList = new string[] {"Kassel", "Wolfsburg", "Rotweg" , "Schime" , "Zaberfeld" , "Sulzfeld"}; 
		SceneName = "GermanyTrack2SummerEvening";
		TrackPoints =  new int[] { 5, 7, 12 , 15, 16 , 17 };
		isActive = true;
		
		TrackTimes[TrackList[0]] = new int[]{52, 72, 79};
		TrackTimes[TrackList[1]] = new int[]{30, 49, 58};
		TrackTimes[TrackList[2]] = new int[]{44, 60, 69};
		TrackTimes[TrackList[3]] = new int[]{59, 75, 90};
		TrackTimes[TrackList[4]] = new int[]{77, 96, 105};
		TrackTimes[TrackList[5]] = new int[]{67, 82, 90};
	}

}

}
