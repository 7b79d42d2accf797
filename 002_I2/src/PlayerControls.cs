/// <summary>
/// The ways to steer, offered on the main menu's Controls form.
/// </summary>
public enum PlayerControls {
    Accelerometer,
    Joystick,
    BluetoothController
}
