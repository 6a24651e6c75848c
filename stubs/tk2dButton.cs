// Stand-in for the 2D toolkit's tk2dButton: the scripts only turn it on and off.
using UnityEngine;

public class tk2dButton : MonoBehaviour
{
}
