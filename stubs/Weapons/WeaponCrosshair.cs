// Stand-in for the weapon kit's WeaponCrosshair, outside code that can't be had: a behaviour that
// game over disables.
using UnityEngine;

public class WeaponCrosshair : MonoBehaviour
{
}
