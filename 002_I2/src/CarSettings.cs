using UnityEngine;

/// <summary>
/// On a race car: the values of its saved part levels, from the CarProperties tables at the levels
/// saved under SponsorsAndPartsLogic.getPartPPName.
/// </summary>
public class CarSettings : MonoBehaviour {

    public float Turbo;
    public float Shocks;
    public float Tires;
    public float Engine;
    public float MotorMax;

    public static void LoadCarSettings(GameObject car) {
        CarProperties prop = new CarProperties(GameLogic.getCarName(car.name));
        CarSettings settings = car.GetComponent<CarSettings>();
        if (settings == null) {
            settings = car.AddComponent<CarSettings>();
        }
        settings.Turbo = prop.TurboValue[Level(Parts.TURBO)];
        settings.Shocks = prop.ShocksValue[Level(Parts.SHOCKS)];
        settings.Tires = prop.TiresValue[Level(Parts.TIRES)];
        settings.Engine = prop.EngineValue[Level(Parts.ENGINE)];
        settings.MotorMax = prop.MotorMaxValue[Level(Parts.ENGINE)];
    }

    static int Level(Parts part) {
        // SelectParts stores the levels as floats.
        return (int) PlayerPrefsLogic.GetFloat(SponsorsAndPartsLogic.getPartPPName(part));
    }
}
