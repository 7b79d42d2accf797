/*
 * Static helpers for car and sponsor data. They find the car whose home country matches, build
 * PlayerPrefs key names for parts, add factory and bought upgrade arrays element by element,
 * return fixed sponsor-set tables per car, and swap or read the light-map texture on the object
 * tagged CarBody.
 */
using UnityEngine;
using System.Collections.Generic;
public class SponsorsAndPartsLogic : MonoBehaviour
{
	public int SumPoints;
	public bool ShowPoints;

	/// <summary>
	/// Builds a CarProperties for each enum name in declaration order, which loads each logo, and
	/// returns the first match. For example, Germany returns Skoda130RSR_Experimental. It returns
	/// an empty string if no car matches.
	/// </summary>
	public static string GetCarAssignedToCountry( string Country )
	{
		foreach(string carName in System.Enum.GetNames(typeof(CarList)))
		{
			CarProperties carTemp = new CarProperties(carName);
			if(carTemp.homeCountry == Country)
			{
				return carName; 
			}
		}
		
		return string.Empty;
	}

	/// <summary>
	/// Gives "&lt;CarName&gt;-&lt;PartName&gt;", where the car comes from the stored Car int cast
	/// to CarList.
	/// </summary>
	public static string getPartPPName(Parts part)
	{
		string carName = ((CarList)PlayerPrefsLogic.GetInt(PlayerPrefsLogic.Car)).ToString();
		
		return carName + "-" + part.ToString();
		
	}
	
	/// <summary>
	/// For example, {0,0,1,1} plus {1,0,2,0} gives {1,0,3,1}. On a length mismatch it logs an error
	/// and returns all zeros at the factory length.
	/// </summary>
	public static int[] sumUpgrades(int[] factoryParts, int[] buyedParts)
	{
		int [] result = new int[factoryParts.Length];
		if(factoryParts.Length == buyedParts.Length)
		{
			for(int i =0; i< factoryParts.Length; i ++)
			{
				result[i] = factoryParts[i] + buyedParts[i];
			}
		}
		else
		{
			Debug.LogError("FactoryPArts and BuyedParts hasn't same length");
		}
		
		return result;
	}

	/// <summary>
	/// The tables are rebuilt on each call. Index 0 gets the five-set CarB table and index 1 gets
	/// the four-set CarA table. Any other slot is null, and a carId at or past the enum count
	/// throws.
	/// </summary>
	public static Dictionary<string,int[]> GetSponsors(int carId)
	{
		Dictionary<string, int[]> CarA_SponsorList = new Dictionary <string, int[]>(); 
		Dictionary<string, int[]> CarB_SponsorList = new Dictionary <string, int[]>(); 

		var SponsorList = new Dictionary <string, int[]>[ System.Enum.GetNames(typeof(CarList)).Length ];

		CarA_SponsorList ["SponsorSet1"] = new int[] {100, 0, 0, 0, 0, 0}; // 6 sposor positions 
		CarA_SponsorList ["SponsorSet2"] = new int[] {0, 0,  600, 0, 0, 0}; 
		CarA_SponsorList ["SponsorSet3"] = new int[] {800, 0, 0,  0, 0, 0}; 
		CarA_SponsorList ["SponsorSet4"] = new int[] {500, 800, 0,  0, 0, 0}; 
		SponsorList[1] = CarA_SponsorList; 

		CarB_SponsorList ["SponsorSet1"] = new int[] {180, 0, 0, 0, 0, 0}; 
		CarB_SponsorList ["SponsorSet2"] = new int[] {180, 80, 0,   0, 0, 0}; 
		CarB_SponsorList ["SponsorSet3"] = new int[] {250, 120, 0,   80, 0, 0 }; 
		CarB_SponsorList ["SponsorSet4"] = new int[] {300, 0, 120,  180, 0, 0 }; 
		CarB_SponsorList ["SponsorSet5"] = new int[] {850, 0, 0,   0, 0, 0}; 

		SponsorList[0] = CarB_SponsorList;
		
		return SponsorList[carId];
	}

	public static void SetCarTexture(GameObject car, string texture)
	{

		Texture2D Logo = null; 
		string path = "Cars/Race/" + GameLogic.getCarName(car.name)+ "/" + texture;
		// The path is Cars/Race/<car name>/<texture>.
		Logo = (Texture2D)Resources.Load(path , typeof(Texture2D)); 
		
		if(Logo != null)
		{
			// The first object tagged CarBody is changed, not necessarily the car that was passed
			// in. Because sharedMaterial is used, every renderer sharing that material changes as
			// well.
			GameObject.FindGameObjectWithTag(Tags.CarBody.ToString()).renderer.sharedMaterial.SetTexture("_LightMap", Logo); 
		}
		else
		{
			Debug.LogWarning("Texture doesn't exists:" + path);
		}

	}

	public static string GetCarTexture(GameObject car)
	{
		// This throws if no object is tagged CarBody or if the material has no _LightMap texture.
		return GameObject.FindGameObjectWithTag(Tags.CarBody.ToString()).renderer.sharedMaterial.GetTexture("_LightMap").name;
	}
}
