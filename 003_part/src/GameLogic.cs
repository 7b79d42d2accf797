/*
 * Spawns race cars from Resources with their saved body skin, and formats car names and lap times
 * for display.
 */
using UnityEngine;

using System;

public class GameLogic : MonoBehaviour
{
    public static GameObject LoadCar(string currentCar)
    {
        GameObject Car = null;
        //workaround
        DestroyImmediate(GameObject.FindGameObjectWithTag("Player"));
        Car = (GameObject)Instantiate(Resources.Load("Cars/Race/" + currentCar, typeof (GameObject)));
        string carSkin = PlayerPrefsLogic.GetString(currentCar + "BodyTexture");
        SponsorsAndPartsLogic.SetCarTexture(Car, carSkin);
        return Car;
    }

    public static GameObject LoadCar(int currentCar)
    {
        // Enum.GetName maps the number to the CarList member with that value, so the number must
        // match an enum value.
        return LoadCar(Enum.GetName(typeof (CarList), currentCar));
    }

    public static string getCarName(string name)
    {
        // Unity names spawned copies like Car1(Clone); this returns Car1.
        return name.Replace("(Clone)", string.Empty);
    }

    public static string getTimeFloatToString(float timeFloat)
    {
        // see https://forum.unity3d.com/threads/time-comparsion-of-leaderboards.229854/
        int minutes = (int)(timeFloat / 60f);
        float seconds = timeFloat % 60f;
        // A time of 125.456 gives minutes 2 and seconds 5.456, formatted as 2:05.46.
        string formated = string.Format("{0}:{1:00.00}", minutes, seconds);
        return formated;
    }
}
