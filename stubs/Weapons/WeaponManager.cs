// Stand-in for the weapon kit's WeaponManager, outside code that can't be had: its children are the
// weapons, and the active one is selected.
using UnityEngine;

public class WeaponManager : MonoBehaviour
{
	public GameObject SelectedWeapon
	{
		get
		{
			for(int i=0; i<transform.childCount; i++)
			{
				if(transform.GetChild(i).gameObject.activeSelf)
				{
					return transform.GetChild(i).gameObject;
				}
			}
			return null;
		}
	}

	public void switch_weapon()
	{
		GameObject weapon=SelectedWeapon;
		for(int i=0; i<transform.childCount; i++)
		{
			if(transform.GetChild(i).gameObject==weapon)
			{
				weapon.SetActive(false);
				transform.GetChild((i+1)%transform.childCount).gameObject.SetActive(true);
			}
		}
	}
}
