/*
 * Holds the fixed data for one car: a logo texture loaded from Resources, display names, an active
 * flag, a home country, and five-entry price and value arrays for turbo, shocks, tires and engine
 * upgrades. Both constructors pass a car name to setVariables, which compares it with the CarList
 * enum names to pick a data block. A name that matches no block leaves every field at its default,
 * so the arrays are null and isActive is false.
 */
using UnityEngine;

[System.Serializable]
public class CarProperties
{
	public Texture2D Logo;
	public int[] Parts;

	public string Name;

	public bool isActive;

	public string Title;
	public string homeCountry;
	// tuning -Turbo
	
	public float[] TurboValue;
	/// <summary>
	/// The price and value arrays run in parallel by upgrade level 0 to 4, and level 0 costs and
	/// adds nothing. For example, level 2 turbo on the Fiva costs 10000 and gives 0.5.
	/// </summary>
	public int[] TurboPrice;
	
	// tuning - Shocks 
	public float[] ShocksValue;
	public int[] ShocksPrice;
	
	// tuning - tires
	public int[] TiresPrice;
	public float[] TiresValue;
	
	// tuning - engine
	public int[] EnginePrice;
	public float[] EngineValue;
	
	public float[] MotorMaxValue;

	/// <summary>
	/// A null id selects Skoda130RSR_Experimental. An int outside CarList turns into a digit string
	/// through ToString, matches no branch, and leaves the defaults.
	/// </summary>
	public CarProperties(int? car)
	{
		if (car == null)
		{
			setVariables(CarList.Skoda130RSR_Experimental.ToString());
		}
		else
		{
			CarList carlist = (CarList)car;
			setVariables(carlist.ToString());
		}
	}

	/// <summary>
	/// The string must equal a CarList member name exactly, because the comparison is ordinal and
	/// case-sensitive.
	/// </summary>
	public CarProperties(string car)
	{
		setVariables(car);	
	}

	private void setVariables(string car)
	{
		if (car == CarList.Skoda130RSR_Experimental.ToString())
		{
			// Resources.Load returns null for a missing asset, so Logo can end up null.
			Logo = (Texture2D)Resources.Load("Cars/Race/" + CarList.Skoda130RSR_Experimental.ToString() + "/CarLogo", typeof(Texture2D));
			Parts = new int[]{0, 0, 1, 1};
			Name = "Fiva-1300cc";
			Title = I2.Loc.ScriptLocalization.Get("MessFiva");
			isActive = true;
			homeCountry = Countries.Germany.ToString();
			TurboPrice = new int[]{0, 5650, 10000, 50000, 85000};
			TurboValue = new float[]{0.0f, 0.2f, 0.5f, 0.7f, 1.2f};
			ShocksPrice = new int[]{0, 4000, 20000, 57000, 90000};
			ShocksValue = new float[]{0.0f, 0.02f, 0.04f, 0.06f, 0.08f};
			TiresPrice = new int[]{0, 5000, 15000, 35000, 87500};
			TiresValue = new float[]{0.0f, 0.02f, 0.04f, 0.06f, 0.08f};
			EnginePrice = new int[]{0, 4000, 17000, 68000, 97500};
			MotorMaxValue = new float[]{0.0f, 0.1f, 0.3f, 0.5f, 0.6f};
			EngineValue = new float[]{0.0f, 0.2f, 0.4f, 0.6f, 0.8f};
		}
		else if (car == CarList.FordEscortMK2.ToString())
		{
			Logo = (Texture2D)Resources.Load("Cars/Race/" + CarList.FordEscortMK2.ToString() + "/CarLogo", typeof(Texture2D));
			Parts = new int[]{2, 1, 1, 2};
			Name = "Elbo-M2";
			Title = I2.Loc.ScriptLocalization.Get("MessElbo");
			isActive = false;
			homeCountry = Countries.France.ToString();
			TurboPrice = new int[]{0, 5650, 10000, 50000, 85000};
			TurboValue = new float[]{0.0f, 0.5f, 0.8f, 1.2f, 1.6f};
			ShocksPrice = new int[]{0, 4000, 20000, 57000, 90000};
			ShocksValue = new float[]{0.0f, 0.02f, 0.04f, 0.06f, 0.08f};
			TiresPrice = new int[]{0, 5000, 15000, 35000, 87500};
			TiresValue = new float[]{0.0f, 0.02f, 0.04f, 0.06f, 0.08f};
			EnginePrice = new int[]{0, 4000, 17000, 68000, 97500};
			MotorMaxValue = new float[]{0.0f, 0.1f, 0.3f, 0.5f, 0.6f};
			EngineValue = new float[]{0.0f, 0.5f, 0.8f, 1.0f, 1.4f};
		}
	}
}
