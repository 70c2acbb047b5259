/*
 * Runs the player's gun rotation. Start maps fourteen Weapon enum values to child GameObjects
 * named after them and hides them all. It then fills WeaponsUsed, in Gun_Details order, with the
 * guns whose status is "UNEQUIP". InitAmmo sets each gun's damage and ammo from its data at its
 * upgrade level, adding a 10% magazine bonus that is consumed from PlayerPrefs. The Init coroutine
 * activates and draws either the first gun or, when play continues after the player's death, the
 * gun whose name was saved. changeGun moves index i around WeaponsUsed, with k pointing at the
 * next gun, and set_gun_switch_image refreshes the two switch images on InputManager.instance.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
public class WeaponManager : MonoBehaviour 
{
	/// <summary>
	/// The guns the player cycles through. Start clears and refills this list, and i and k are
	/// indexes into it.
	/// </summary>
	public List<GameObject> WeaponsUsed = new List<GameObject>();

	/// <summary>
	/// Start assigns all fourteen of these fields, so values set in the inspector are replaced at
	/// runtime.
	/// </summary>
	[SerializeField]
	public Weapon primaryWeapon,
	secondaryWeapon,
	Third_weapons,
	Fourth_weapons,
	fifth_weapons,
	sixth_weapons,
	seventh_weapons,
	eighth_weapons,
	nineth_weapons,
	tenth_weapons,
	eleventh_weapons,
	twelveth_weapons,
	thirteen_weapon,
	forteen_weapon;

	/// <summary>
	/// i is the index of the current gun in WeaponsUsed and k the index of the gun shown as next;
	/// both wrap back to 0 after the last index.
	/// </summary>
	public int i, k;
	public Weapon currentWeapon;
	/// <summary>
	/// Set in Start before InitAmmo runs, because InitAmmo reads WeaponsUsed through this
	/// reference.
	/// </summary>
	public static WeaponManager instance {get; set;} 
	/// <summary>
	/// Both are set in InitAmmo from the flame gun's magazine value; the current value divided by
	/// the start value gives the fill of the flame gauge.
	/// </summary>
	public float fire_flame_gun_time,Start_fire_flame_gun_time;
	/// <summary>
	/// False while the flame gun is the current gun and true while any other gun is.
	/// </summary>
	public bool fire_flame_gun_time_flag =false;
	public GameObject primaryWeaponGO,secondaryWeaponGO,thirdWeaponsGO,fourthWeaponGO,fifthWeaponGO,
	sixthWeaponGO,seventhWeaponGO,eighthWeaponGO,ninethWeaponGO,tenthWeaponGO,eleventhWeaponGO,twelvethWeaponGO,
	thirteenWeaponGO,forteenWeaponGO,currentWeaponGO,NextWeaponGO;

    bool gunSwitchimage;

	void Start () 
	{
		// Cleared here; changeGun sets it to true when WeaponsUsed is empty.
		InputManager.instance.Have_OnlyOneGun = false;
		gunSwitchimage = true;
		fire_flame_gun_time_flag = false;
		// The list is rebuilt from scratch from Gun_Details below.
		WeaponsUsed.Clear ();
		instance = this;
		primaryWeapon 	= Weapon.Glock;
		secondaryWeapon = Weapon.MP5K;
		Third_weapons = Weapon.AKM;
		Fourth_weapons = Weapon.M870;
		fifth_weapons = Weapon.AK74;
		sixth_weapons = Weapon.CZ805;
		seventh_weapons = Weapon.COLT_M1911;
		eighth_weapons = Weapon.JNG_90;
		nineth_weapons = Weapon.M4A1;
		tenth_weapons = Weapon.M39_FBR;
		eleventh_weapons = Weapon.ROCKET_GUN;
		twelveth_weapons = Weapon.FIRE_FLAME_GUN;
		thirteen_weapon = Weapon.PPSH_40;
		forteen_weapon = Weapon.AUG_GUN;

		currentWeapon 	= primaryWeapon;

		// transform.Find returns null when no child has the enum's name, and reading .gameObject
		// on null then throws. Every gun starts hidden, and Init later activates one of them.
		primaryWeaponGO 		= transform.Find(primaryWeapon.ToString()).gameObject;
		primaryWeaponGO.SetActive (false);


		secondaryWeaponGO 		= transform.Find(secondaryWeapon.ToString()).gameObject;
		secondaryWeaponGO.SetActive (false);


		thirdWeaponsGO 	= transform.Find(Third_weapons.ToString()).gameObject;
		thirdWeaponsGO.SetActive (false);


		fourthWeaponGO 			= transform.Find(Fourth_weapons.ToString()).gameObject;
		fourthWeaponGO.SetActive (false);


		fifthWeaponGO 	= transform.Find(fifth_weapons.ToString()).gameObject;
		fifthWeaponGO.SetActive (false);

		sixthWeaponGO 	= transform.Find(sixth_weapons.ToString()).gameObject;
		sixthWeaponGO.SetActive (false);

		seventhWeaponGO 			= transform.Find(seventh_weapons.ToString()).gameObject;
		seventhWeaponGO.SetActive (false);

		eighthWeaponGO 			= transform.Find(eighth_weapons.ToString()).gameObject;
		eighthWeaponGO.SetActive (false);

		ninethWeaponGO 	= transform.Find(nineth_weapons.ToString()).gameObject;
		ninethWeaponGO.SetActive (false);

		tenthWeaponGO 	= transform.Find(tenth_weapons.ToString()).gameObject;
		tenthWeaponGO.SetActive (false);

		eleventhWeaponGO 		= transform.Find(eleventh_weapons.ToString()).gameObject;
		eleventhWeaponGO.SetActive (false);

		twelvethWeaponGO 		= transform.Find(twelveth_weapons.ToString()).gameObject;
		twelvethWeaponGO.SetActive (false);

		thirteenWeaponGO 		= transform.Find(thirteen_weapon.ToString()).gameObject;
		thirteenWeaponGO.SetActive (false);

		forteenWeaponGO 		= transform.Find(forteen_weapon.ToString()).gameObject;
		forteenWeaponGO.SetActive (false);

		// For a fresh start, index 0 is the current gun and index 1 the next one.
		i = 0;
		k = 1;


		/* Weapons used*/
		for (int j = 0;j<InputManager.instance.GunDetail.Gun_Details.Length;j++) 
		{
			// Only entries with status "UNEQUIP" are added, in array order, and a name that
			// matches none of the fourteen is skipped. For example, [AKM UNEQUIP, Glock with
			// another status, M870 UNEQUIP] gives [AKM, M870]. A name listed twice adds the same
			// object twice.
			if (InputManager.instance.GunDetail.Gun_Details [j]._Gun_Status == "UNEQUIP") 
			{
				if (InputManager.instance.GunDetail.Gun_Details [j]._Gun_Name == "Glock") 
				{
					WeaponsUsed.Add (primaryWeaponGO);
				} else if (InputManager.instance.GunDetail.Gun_Details [j]._Gun_Name == "MP5K") 
				{
					WeaponsUsed.Add (secondaryWeaponGO);

				} else if (InputManager.instance.GunDetail.Gun_Details [j]._Gun_Name == "AKM") 
				{
					WeaponsUsed.Add (thirdWeaponsGO);

				} else if (InputManager.instance.GunDetail.Gun_Details [j]._Gun_Name == "M870") 
				{
					WeaponsUsed.Add (fourthWeaponGO);

				} else if (InputManager.instance.GunDetail.Gun_Details [j]._Gun_Name == "AK74") 
				{
					WeaponsUsed.Add (fifthWeaponGO);

				} else if (InputManager.instance.GunDetail.Gun_Details [j]._Gun_Name == "CZ805") 
				{
					WeaponsUsed.Add (sixthWeaponGO);

				} else if (InputManager.instance.GunDetail.Gun_Details [j]._Gun_Name == "COLT_M1911") 
				{
					WeaponsUsed.Add (seventhWeaponGO);

				} else if (InputManager.instance.GunDetail.Gun_Details [j]._Gun_Name == "JNG_90") 
				{
					WeaponsUsed.Add (eighthWeaponGO);

				} else if (InputManager.instance.GunDetail.Gun_Details [j]._Gun_Name == "M4A1") 
				{
					WeaponsUsed.Add (ninethWeaponGO);

				} else if (InputManager.instance.GunDetail.Gun_Details [j]._Gun_Name == "M39_FBR") 
				{
					WeaponsUsed.Add (tenthWeaponGO);

				} else if (InputManager.instance.GunDetail.Gun_Details [j]._Gun_Name == "ROCKET_GUN") 
				{
					WeaponsUsed.Add (eleventhWeaponGO);

				} else if (InputManager.instance.GunDetail.Gun_Details [j]._Gun_Name == "FIRE_FLAME_GUN") 
				{
					WeaponsUsed.Add (twelvethWeaponGO);
				} else if (InputManager.instance.GunDetail.Gun_Details [j]._Gun_Name == "PPSH_40") 
				{
					WeaponsUsed.Add (thirteenWeaponGO);
				} else if (InputManager.instance.GunDetail.Gun_Details [j]._Gun_Name == "AUG_GUN") 
				{
					WeaponsUsed.Add (forteenWeaponGO);
				}
			}

		}

		// On a fresh start the first gun becomes current and its image goes to switch child 1.
		// This needs at least one gun in WeaponsUsed, because indexing an empty list throws.
		if (!InputManager.instance.continus_game_after_kill_player_flag) 
		{


			currentWeaponGO = WeaponsUsed [0];
			InputManager.instance.GunSwitch_Images.transform.GetChild (1).GetComponent<Image> ().sprite = currentWeaponGO.GetComponent<WeaponBase> ().gunImage;

			// Saves the name so that a continued game can restore this gun in Init.
			InputManager.instance.continus_game_after_kill_player_Gun_name =   WeaponsUsed [0].name;
			// With two or more guns, child 0 shows the next gun fully opaque; otherwise alpha 0
			// hides it.
			if (WeaponsUsed.Count > 1) 
			{
				NextWeaponGO = WeaponsUsed [1];
				InputManager.instance.GunSwitch_Images.transform.GetChild (0).GetComponent<Image> ().color = new Color32 (62, 130, 130, 255);
				InputManager.instance.GunSwitch_Images.transform.GetChild (0).GetComponent<Image> ().sprite = NextWeaponGO.GetComponent<WeaponBase> ().gunImage;
			} 
			else 
			{
				InputManager.instance.GunSwitch_Images.transform.GetChild (0).GetComponent<Image> ().color = new Color32 (62, 130, 130,0);
			}
		}

		// Ammo is set before the Init coroutine calls Draw on a gun.
		InitAmmo();
		StartCoroutine (Init ());
	}

	/// <summary>
	/// Sets damage and ammo from the gun's own Gun_Details entry, found by name, at the gun's
	/// upgrade level.
	/// </summary>
	public void InitAmmo()
	{
		// The local i hides the field i. A gun is set up only when its GameObject name equals the
		// _Gun_Name of its own data.
		for (int i=0;i< instance.WeaponsUsed.Count;i++) 
		{
			// Each gun takes the Gun_Details entry of its own name.
			ScriptableObj.GunDetails gun = instance.WeaponsUsed [i].GetComponent<WeaponBase> ().Gun_Data ();
			if (instance.WeaponsUsed [i].name == gun._Gun_Name) 
			{
				instance.WeaponsUsed [i].GetComponent<WeaponBase> ().damage  =  gun.Damage_power [gun._Upgrade_Level];
				// A headshot deals 5 more than body damage; for example, damage 30 gives a
				// headshot of 35.
				instance.WeaponsUsed [i].GetComponent<WeaponBase> ().headShotDamage  =  gun.Damage_power [gun._Upgrade_Level] + 5;


				instance.WeaponsUsed [i].GetComponent<WeaponBase> ().startBullets =  gun.Magazine_power [gun._Upgrade_Level];
				// The gun starts with full reserves and a full magazine: bulletsLeft equals
				// startBullets and loadedBullets equals bulletsPerMag.
				instance.WeaponsUsed [i].GetComponent<WeaponBase> ().bulletsLeft = instance.WeaponsUsed [i].GetComponent<WeaponBase> ().startBullets;
				instance.WeaponsUsed [i].GetComponent<WeaponBase> ().bulletsPerMag =  gun.Bullet_per_mag_power [gun._Upgrade_Level];
				instance.WeaponsUsed [i].GetComponent<WeaponBase> ().loadedBullets = instance.WeaponsUsed [i].GetComponent<WeaponBase> ().bulletsPerMag;

			}
		}

		// Each call uses up one level of the stored bonus. Both branches reset startBullets from
		// the data for every gun without the name check. The bonus is 10% with integer division: a
		// magazine of 45 gains 4 and becomes 49, while a magazine under 10 gains nothing.
		if (PlayerPrefs.GetInt ("IncreaseMagazine_Level", 0) > 0) 
		{
			PlayerPrefs.SetInt ("IncreaseMagazine_Level",PlayerPrefs.GetInt ("IncreaseMagazine_Level", 0)-1);		
			for (int j = 0; j < WeaponsUsed.Count; j++) 
			{
					ScriptableObj.GunDetails gun = WeaponsUsed [j].GetComponent<WeaponBase> ().Gun_Data ();
					WeaponsUsed [j].GetComponent<WeaponBase> ().startBullets = gun.Magazine_power [gun._Upgrade_Level];
					int previus_Magazine_power = WeaponsUsed [j].GetComponent<WeaponBase> ().startBullets;
					int more_bullets_ad = (previus_Magazine_power * 10) / 100;
					print ("add bulletes - - - - > +  +" + more_bullets_ad);
					// The flame timer takes the magazine value before the bonus is added and is
					// shown with two digits.
					if (WeaponsUsed [j].GetComponent<WeaponBase> ().weaponType.ToString () == "FIRE_FLAME_GUN") 
					{
						fire_flame_gun_time = previus_Magazine_power;
						Start_fire_flame_gun_time = previus_Magazine_power;
						InputManager.instance.fire_flame_gun_time_text.transform.GetChild (0).GetChild(0).GetComponent<Text> ().text = instance.fire_flame_gun_time.ToString("00");
					}
					WeaponsUsed [j].GetComponent<WeaponBase> ().startBullets = previus_Magazine_power + more_bullets_ad;
					WeaponsUsed [j].GetComponent<WeaponBase> ().bulletsLeft = WeaponsUsed [j].GetComponent<WeaponBase> ().startBullets;
				    print ("startBullets at upgrade - -- > " + WeaponsUsed [j].GetComponent<WeaponBase> ().startBullets + " - -- - -- > " + gun.Magazine_power [gun._Upgrade_Level]);
			}
		} 
		else 
		{
			// With no bonus, the values straight from the data stand, and the flame timer takes
			// the same magazine value.
			for (int j = 0; j < WeaponsUsed.Count; j++) 
			{
				ScriptableObj.GunDetails gun = WeaponsUsed [j].GetComponent<WeaponBase> ().Gun_Data ();
				WeaponsUsed [j].GetComponent<WeaponBase> ().startBullets = gun.Magazine_power [gun._Upgrade_Level];
				WeaponsUsed [j].GetComponent<WeaponBase> ().bulletsLeft = WeaponsUsed [j].GetComponent<WeaponBase> ().startBullets;
				if (WeaponsUsed [j].GetComponent<WeaponBase> ().weaponType.ToString () == "FIRE_FLAME_GUN") 
				{
					fire_flame_gun_time = WeaponsUsed [j].GetComponent<WeaponBase> ().startBullets ;
					Start_fire_flame_gun_time = WeaponsUsed [j].GetComponent<WeaponBase> ().startBullets ;
					InputManager.instance.fire_flame_gun_time_text.transform.GetChild (0).GetChild(0).GetComponent<Text> ().text =instance.fire_flame_gun_time.ToString ("00");
				}
			}
		}
	}

	/// <summary>
	/// Coroutine started from Start. It either restores the gun saved for a continued game or draws
	/// the first gun on a fresh start.
	/// </summary>
	IEnumerator Init()
	{
		if (InputManager.instance.continus_game_after_kill_player_flag) 
		{

			print ("WeaponsUsed.Count--->" + WeaponsUsed.Count);
			for (int i = 0; i < WeaponsUsed.Count; i++) 
			{
				// The gun whose name matches the saved one becomes current and every other gun is
				// hidden. k wraps around: with 3 guns and a match at index 2, k becomes 0.
				if (InputManager.instance.continus_game_after_kill_player_Gun_name == WeaponsUsed [i].name) 
				{
					// Writes the field, which the local loop variable i hides.
					this.i = i;
					if (this.i < WeaponsUsed.Count - 1) 
					{
						k = this.i + 1;
					} 
					else 
					{
						k = 0;
					}
					print ("gunname last  that set---- > "+InputManager.instance.continus_game_after_kill_player_Gun_name);
					WeaponsUsed [i].SetActive (true);
					// WaitForSecondsRealtime uses unscaled time, so the wait ends even when
					// Time.timeScale is 0.
					yield return new WaitForSecondsRealtime (0.1f);
					currentWeaponGO = WeaponsUsed [i];
					currentWeaponGO.GetComponent<WeaponBase> ().Draw ();
					// Stores the current index under "Current_Gun"; changeGun reads the same key
					// back.
					PlayerPrefs.SetInt ("Current_Gun", i);
					print ("WeaponsUsed.Count--->" + WeaponsUsed.Count);

					if (WeaponsUsed.Count > 1) 
					{
						NextWeaponGO = WeaponsUsed [k];
						InputManager.instance.GunSwitch_Images.transform.GetChild (0).GetComponent<Image> ().color = new Color32 (62, 130, 130,255);
						InputManager.instance.GunSwitch_Images.transform.GetChild (0).GetComponent<Image> ().sprite = NextWeaponGO.GetComponent<WeaponBase> ().gunImage;
					}
					else 
					{
						InputManager.instance.GunSwitch_Images.transform.GetChild (0).GetComponent<Image> ().color = new Color32 (62, 130, 130,0);
					}
				} 
				else 
				{
					WeaponsUsed [i].SetActive (false);
				}

			}
			// This branch sets currentWeaponGO only when a name matched, so the lines below need
			// the saved name to be present in WeaponsUsed.
			set_gun_switch_image ();
			// The flame gun shows a timed gauge instead of the ammo text. Its fill is current time
			// over start time, for example 30 / 60 = 0.5. Child 0 of the gun object is hidden.
			if (currentWeaponGO.name == "FIRE_FLAME_GUN") 
			{
				InputManager.instance.fire_flame_gun_time_text.SetActive(true);
				WeaponBase.instance.weaponAmmoText.gameObject.SetActive (false);
				InputManager.instance.fire_flame_gun_time_text.transform.GetChild (0).GetChild(0).GetComponent<Text> ().text =instance.fire_flame_gun_time.ToString ("00");
				InputManager.instance.fire_flame_gun_time_text.GetComponent<Image> ().fillAmount =instance.fire_flame_gun_time / instance.Start_fire_flame_gun_time;
				instance.fire_flame_gun_time_flag =false;
				instance.currentWeaponGO.transform.GetChild (0).gameObject.SetActive (false);
			} 
			else 
			{
				instance.fire_flame_gun_time_flag = true;
				InputManager.instance.fire_flame_gun_time_text.SetActive(false);
				WeaponBase.instance.weaponAmmoText.gameObject.SetActive (true);
			}
		} 
		else 
		{
			
			currentWeaponGO.SetActive (true);
			yield return new WaitForSecondsRealtime (0.1f);
			currentWeaponGO.GetComponent<WeaponBase> ().Draw ();

		}
		// Clearing the flag makes the next Start take the fresh-start path.
		InputManager.instance.continus_game_after_kill_player_flag = false;
		InputManager.fire_flag_during_walk = false;
	}
		
		
	void Update () 
	{
	}


	/// <summary>
	/// Checks only primaryWeapon and secondaryWeapon, which Start sets to Glock and MP5K; it does
	/// not look at WeaponsUsed.
	/// </summary>
	public bool HasWeapon(Weapon weapon)
	{
		if (primaryWeapon == weapon || secondaryWeapon == weapon)
		{
			return true;
		}
		return false;
	}


	/// <summary>
	/// Moves to the next gun in WeaponsUsed. It wraps i, activates only that gun, computes the next
	/// index k, updates the switch images and then either shows the flame gauge or draws the gun.
	/// </summary>
	public void changeGun()
	{
		// Clears the reloading state of WeaponBase.instance before the switch.
		WeaponBase.instance.isReloading = false;
		print ("gun _ i - - - - - > " + i+" kmnkjknknkn lploop--- "+WeaponsUsed.Count+"------ WeaponBase.instance.isReloading>>>> "+WeaponBase.instance.isReloading);

		// An empty list only sets Have_OnlyOneGun. With one gun, i and k both stay 0.
		if (WeaponsUsed.Count > 0) 
		{
			// Wraps around: with 3 guns, i = 2 goes back to 0, and otherwise i increases by one.
			if (i == WeaponsUsed.Count - 1) 
			{
				i = 0;
			} 
			else 
			{
				i++;
			}


			// Every gun is hidden before the selected one is activated, so only one is active at a
			// time.
			for (int j = 0; j < WeaponsUsed.Count; j++) 
			{
				WeaponsUsed [j].SetActive (false);
			}
			print ("print i - -- - - > " + i);
			PlayerPrefs.SetInt ("Current_Gun", i);
			WeaponsUsed [i].SetActive (true);
			// k is the index after i, wrapping to 0; with 3 guns and i = 2, k = 0.
			k = i;
			if (k == WeaponsUsed.Count - 1) 
			{
				k = 0;
			} 
			else 
			{
				k++;
			}
			currentWeaponGO = WeaponsUsed [i];
			if (WeaponsUsed.Count != 0) {
				// Reads back the index just saved, which equals i, so the saved name is the
				// current gun's name.
				InputManager.instance.continus_game_after_kill_player_Gun_name = instance.WeaponsUsed [PlayerPrefs.GetInt ("Current_Gun", 0)].name;
			}
			if (WeaponsUsed.Count > 1) 
			{
				// When i is 0 the next gun is index 1, which is the same as the wrap result.
				if (i == 0) 
				{
					k = 1;
				}

		        
              NextWeaponGO = WeaponsUsed [k];
			}
			
			set_gun_switch_image ();


			// The flame gun branch shows the timer gauge and hides child 0 of the gun without
			// calling Draw. The other branch shows the ammo text and calls Draw.
			if (currentWeaponGO.name == "FIRE_FLAME_GUN") 
			{
				InputManager.instance.fire_flame_gun_time_text.SetActive(true);
				WeaponBase.instance.weaponAmmoText.gameObject.SetActive (false);
				InputManager.instance.fire_flame_gun_time_text.transform.GetChild (0).GetChild(0).GetComponent<Text> ().text =instance.fire_flame_gun_time.ToString ("00");
				InputManager.instance.fire_flame_gun_time_text.GetComponent<Image> ().fillAmount =instance.fire_flame_gun_time / instance.Start_fire_flame_gun_time;
				instance.fire_flame_gun_time_flag =false;
				instance.currentWeaponGO.transform.GetChild (0).gameObject.SetActive (false);

			} 
			else 
			{
				instance.fire_flame_gun_time_flag = true;
				InputManager.instance.fire_flame_gun_time_text.SetActive(false);
				WeaponBase.instance.weaponAmmoText.gameObject.SetActive (true);
				WeaponsUsed[i].GetComponent<WeaponBase>().Draw();

			}
		} 
		else{InputManager.instance.Have_OnlyOneGun = true;}
	}


	/// <summary>
	/// Restarts "gun_switch_Anim" at normalized time 0 and refreshes the images: child 0 shows the
	/// next gun and child 1 the current gun. With one gun, child 0 is made transparent.
	/// </summary>
	void set_gun_switch_image ()
	{
		if (WeaponsUsed.Count > 1) 
		{
			InputManager.instance.GunSwitch_Images.GetComponent<Animator>().Play("gun_switch_Anim",-1,0f);
			InputManager.instance.GunSwitch_Images.transform.GetChild (0).GetComponent<Image> ().sprite = NextWeaponGO.GetComponent<WeaponBase> ().gunImage;
			InputManager.instance.GunSwitch_Images.transform.GetChild (1).GetComponent<Image> ().sprite =  null ;
			InputManager.instance.GunSwitch_Images.transform.GetChild (1).GetComponent<Image> ().color = new Color32 (0, 255, 255, 255);
			InputManager.instance.GunSwitch_Images.transform.GetChild (1).GetComponent<Image> ().sprite = currentWeaponGO.GetComponent<WeaponBase> ().gunImage;
		} else 
		{
			InputManager.instance.GunSwitch_Images.GetComponent<Animator>().Play("gun_switch_Anim",-1,0f);
			InputManager.instance.GunSwitch_Images.transform.GetChild (0).GetComponent<Image> ().color = new Color32 (0, 255, 255, 0);
			InputManager.instance.GunSwitch_Images.transform.GetChild (1).GetComponent<Image> ().sprite = currentWeaponGO.GetComponent<WeaponBase> ().gunImage;
			InputManager.instance.GunSwitch_Images.transform.GetChild (1).GetComponent<Image> ().color = new Color32 (0, 255, 255,255);
		}
	}
}
