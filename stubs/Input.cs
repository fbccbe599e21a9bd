// Stand-in of Unity's input and its Input System package (not the real ones): every value is
// what the host has set in Host.axes, Host.held, Input.mousePosition and Gamepad.current.
using UnityEngine;

namespace UnityEngine
{
    public enum KeyCode { F1 }

    public static class Input
    {
        public static Vector3 mousePosition;
        public static float GetAxis(string axisName) => Host.axes.TryGetValue(axisName, out float v) ? v : 0f;
        public static bool GetKey(KeyCode key) => Host.held.Contains(key.ToString());
        public static bool GetMouseButton(int button) => Host.held.Contains("mouse" + button);
    }
}

namespace UnityEngine.InputSystem
{
    public class PlayerInput : Behaviour
    {
        public InputActionAsset actions = new InputActionAsset();
    }

    public class InputActionAsset
    {
        public InputAction this[string actionName] => new InputAction { name = actionName };
    }

    public class InputAction
    {
        public string name;

        /// <summary>A button: 1 while the host holds it, else 0.</summary>
        public T ReadValue<T>() where T : struct => (T)(object)(Host.held.Contains(name) ? 1f : 0f);

        public struct CallbackContext
        {
            public T ReadValue<T>() where T : struct => (T)(object)new Vector2(Input.GetAxis("Horizontal"), Input.GetAxis("Vertical"));
        }
    }

    /// <summary>Null unless the host attaches one.</summary>
    public class Gamepad
    {
        public static Gamepad current;
        public StickControl dpad = new StickControl(), leftStick = new StickControl();
    }

    public class StickControl
    {
        public Vector2 value;
        public Vector2 ReadValue() => value;
    }
}
