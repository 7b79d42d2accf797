/*
 * Loads either the car saved in player prefs or a named one through GameLogic. It then either
 * disables all of the car's behaviours for display or applies its car settings. The car is placed
 * at this object's position and rotation, and while Rotate is set it spins around the y axis each
 * frame. OnEnable loads the saved car and resets the time scale to 1.
 */
using UnityEngine;
using System;

public class LoadCar : MonoBehaviour {

    private int rotationspeed = 10;
    private float rotation = 0;
    private GameObject car;
    public bool DisableComponents;

    public bool Rotate = true;

    public void OnEnable() {
        initialComponents((String)null);

        Time.timeScale = 1.0f;
    }

    public void initialComponents(int carID) {
        initialComponents(Enum.GetName(typeof(CarList), carID));
    }

    public void initialComponents(String carName) {
        if (carName == null) {
            car = GameLogic.LoadCar(PlayerPrefsLogic.GetInt(PlayerPrefsLogic.Car));
        } else {
            car = GameLogic.LoadCar(carName);
        }
        if (DisableComponents) {
            disableAllComponents(car);
        } else {
            CarSettings.LoadCarSettings(car);
            car.transform.position = new Vector3(0, 0, 0);
        }
        SetStartPosition();
    }

    public void SetStartPosition() {
        car.transform.position = transform.position;
        car.transform.rotation = transform.rotation;
    }

    public void disableAllComponents(GameObject go) {

        foreach (Behaviour component in go.GetComponentsInChildren<Behaviour>()) {
            component.enabled = false;
        }
    }

    public void Update() {

        if (Rotate) {
            // Scaling by deltaTime makes rotationspeed 10 turn the car 10 degrees per second,
            // whatever the frame rate.
            rotation = rotationspeed * Time.deltaTime;
            car.transform.Rotate(0, rotation, 0);
        }

    }
}
