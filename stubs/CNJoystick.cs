// Stand-in for the on-screen joystick library's CNJoystick: the scripts only turn it on and off.
using UnityEngine;

public class CNJoystick : MonoBehaviour
{
}
