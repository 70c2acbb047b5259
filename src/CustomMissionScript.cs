/*
 * Fills and orders the mission and achievement rows of a reward screen, and pays out their rewards
 * when the player claims them. OnEnable works out which missions and achievements have reached
 * their targets, then opens the missions tab. setMissions and setAchivement write each data entry
 * into a row, reorder the rows, name each row after its entry's index, and rebuild the pending
 * receive-all lists. A claim button handler stores the entry index in posi, and
 * OpenDailogForRecieveMision later reads it, so the claim click has to come before the dialog
 * confirmation. Click_on_RecieveAll shows a confirmation list built from the pending lists, and
 * Click_on_OK_RecieveAll then pays every pending entry and refreshes the tab.
 * HomeManager.Custom_Mission_Achiev_flag tells the receive-all handlers which tab is showing.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.Purchasing;

/// <summary>
/// Drives the missions and achievements screen. Rows under content_of_Mission and content_of_Achiev
/// are filled from HomeManager.instance.customMission and then reordered: claimable first, claimed
/// last. Claims credit PlayerPrefs keys ("TotalCoins", "TotalDaimond", "Boos_open_Level").
/// </summary>
public class CustomMissionScript : MonoBehaviour {

	/// <summary>
	/// Tab headers: index 0 is shown for the missions tab and index 1 for the achievements tab.
	/// </summary>
	public GameObject[] shopname;
	/// <summary>
	/// Tab bodies, with the same indexing as shopname: index 0 holds the mission rows and index 1
	/// the achievement rows.
	/// </summary>
	public GameObject[] CustomMission_sub_panel;
	/// <summary>
	/// Tab button sprites: [1] marks the selected tab and [0] the other one.
	/// </summary>
	public Sprite[] selectImage;
	/// <summary>
	/// Reward icons. [0] goes with Cash_or_Daimond true, which Daily claims pay as TotalCoins. [1]
	/// goes with false, which they pay as TotalDaimond. [2] is used for boss rewards.
	/// </summary>
	public Sprite[] Cash_or_Daimond_sprite;
	public GameObject content_of_Mission;
	public GameObject content_of_Achiev;
	/// <summary>
	/// Receive-all confirmation panel. Click_on_RecieveAll opens it and Click_on_OK_RecieveAll
	/// closes it.
	/// </summary>
	public GameObject Congrass_receiveall;
	/// <summary>
	/// Single-claim dialog shared by missions and achievements; its child 3 holds two confirm
	/// buttons, and the claim handler shows the one that matches the tab.
	/// </summary>
	public GameObject congrass_receiveMisions;
	/// <summary>
	/// Parent for the one-line-per-reward entries made by Click_on_RecieveAll; it is emptied each
	/// time that list is rebuilt.
	/// </summary>
	public GameObject Content_of_ReceiveAll;
	public GameObject content_of_receiveALL_prefab;
	public GameObject ReceiveAllBtn;

	[SerializeField]
	private List<int> receiveAll_Missions =new List<int>();
	[SerializeField]
	private List<int> receiveAll_Achievs =new List<int>();
	/// <summary>
	/// temp_posi is the next free slot while rows are reordered. posi holds the entry index picked
	/// by a claim handler and is read by OpenDailogForRecieveMision.
	/// </summary>
	private int archive_count_posi=0,temp_posi,posi;
	private int ans;
	/// <summary>
	/// Runs each time the screen is enabled. It copies CustomMission.Instance into HomeManager,
	/// recomputes the reached flags from the points, and always opens on the missions tab.
	/// </summary>
	void OnEnable(){

		HomeManager.instance.customMission = CustomMission.Instance;
		// Reads element 13, so the mission list needs at least 14 entries or this line throws
		// before anything else runs.
		print ("mission value - - - > " + HomeManager.instance.customMission.My_Missions [13].Mission_Point);
		print ("enable");

		// Mission_achiv is set here from the current points. setMissions reads it when ordering
		// rows, and the claim handlers check it.
		for (int i = 0; i <HomeManager.instance.customMission.My_Missions.Count ; i++) {

			 if (HomeManager.instance.customMission.My_Missions [i].Mission_Point >= HomeManager.instance.customMission.My_Missions [i].Mission_Total_Point) {
				HomeManager.instance.customMission.My_Missions [i].Mission_achiv = true;
			} else {
				HomeManager.instance.customMission.My_Missions [i].Mission_achiv = false;

			}
		}

		for (int i = 0; i <HomeManager.instance.customMission.My_Achievs.Count ; i++) {

			if (HomeManager.instance.customMission.My_Achievs [i].Achiev_Point >= HomeManager.instance.customMission.My_Achievs [i].Achiev_Total_Point) {
				HomeManager.instance.customMission.My_Achievs [i].Achiev_achiv = true;
			} else {
				HomeManager.instance.customMission.My_Achievs [i].Achiev_achiv = false;

			}
		}

		// Puts the screen in the missions state, the same as ClickOnSubPanel(true): flag false,
		// mission tab sprite selected, mission header and panel shown.
		HomeManager.Custom_Mission_Achiev_flag = false;
		archive_count_posi = 0;
		gameObject.transform.GetChild (0).GetChild (2).GetComponent<Image> ().sprite = selectImage [1];
		gameObject.transform.GetChild (0).GetChild (3).GetComponent<Image> ().sprite = selectImage [0];
		shopname [0].SetActive (true);
		shopname [1].SetActive (false);
		CustomMission_sub_panel [0].SetActive (true);
		CustomMission_sub_panel [1].SetActive (false);
		setMissions ();
	}


	void Update(){

	}

	/// <summary>
	/// true shows the missions tab and false shows the achievements tab. The flag set here decides
	/// which list the receive-all handlers use.
	/// </summary>
	public void ClickOnSubPanel(bool sub_panel){
		if (sub_panel) {
			HomeManager.Custom_Mission_Achiev_flag = false;
			gameObject.transform.GetChild (0).GetChild (2).GetComponent<Image> ().sprite = selectImage [1];
			gameObject.transform.GetChild (0).GetChild (3).GetComponent<Image> ().sprite = selectImage [0];
			shopname [0].SetActive (true);
			shopname [1].SetActive (false);
			CustomMission_sub_panel [0].SetActive (true);
			CustomMission_sub_panel [1].SetActive (false);
			setMissions ();
		}
		else {
			HomeManager.Custom_Mission_Achiev_flag = true;
			gameObject.transform.GetChild (0).GetChild (3).GetComponent<Image> ().sprite = selectImage [1];
			gameObject.transform.GetChild (0).GetChild (2).GetComponent<Image> ().sprite = selectImage [0];
			shopname [1].SetActive (true);
			shopname [0].SetActive (false);
			CustomMission_sub_panel [0].SetActive (false);
			CustomMission_sub_panel [1].SetActive (true);
			setAchivement ();
		}

	}





	/// <summary>
	/// Moves one row to a new sibling index; Unity shifts the rows between the old and new index by
	/// one to make room.
	/// </summary>
	public void setMissionsAt_newPosi(int old_posi,int new_posi){
		content_of_Mission.transform.GetChild (old_posi).SetSiblingIndex (new_posi);
	} 


	/// <summary>
	/// Writes each mission into its row, then reorders the rows: claimable first, then started
	/// ones, then the rest, with claimed rows moved last.
	/// </summary>
	public void setMissions(){

		temp_posi = 0;
		// Claimable rows go to claim_posi, ahead of the started rows that follow up to temp_posi.
		int claim_posi = 0;
		receiveAll_Missions.Clear ();
		// Child i takes mission i, so the content must not have more rows than My_Missions has
		// entries.
		for (int i = 0; i < content_of_Mission.transform.childCount; i++) {

			content_of_Mission.transform.GetChild (i).GetChild (0).GetChild (0).GetChild (0).GetComponent<Text> ().text = HomeManager.instance.customMission.My_Missions [i].Mission_status;
			content_of_Mission.transform.GetChild (i).GetChild (0).GetChild (1).GetComponent<Text> ().text = HomeManager.instance.customMission.My_Missions [i].Mission_Disc;
			// Shows progress as "points/total", for example "3/10"; points above the total are
			// shown as they are.
			content_of_Mission.transform.GetChild (i).GetChild (0).GetChild (3).GetComponent<Text> ().text = HomeManager.instance.customMission.My_Missions [i].Mission_Point+"/" + HomeManager.instance.customMission.My_Missions [i].Mission_Total_Point;

			if (HomeManager.instance.customMission.My_Missions [i].Mission_Point >= HomeManager.instance.customMission.My_Missions [i].Mission_Total_Point) {

				// ans is how far the progress fill slides left, out of 450. For a reached mission,
				// total*450/total gives 450, so ans is 0 and the bar is full. For 3 of 10 points,
				// ans = 450 - 1350/10 = 315. Both cases divide by Mission_Total_Point, so it must
				// not be zero.
				if ((HomeManager.instance.customMission.My_Missions [i].Mission_Point/HomeManager.instance.customMission.My_Missions [i].Mission_Total_Point) > 0)
					ans =  450 -( ((HomeManager.instance.customMission.My_Missions [i].Mission_Total_Point * 450)/ HomeManager.instance.customMission.My_Missions [i].Mission_Total_Point));
				else
					ans = 450 - ((HomeManager.instance.customMission.My_Missions [i].Mission_Point * 450) / HomeManager.instance.customMission.My_Missions [i].Mission_Total_Point);

				// Only missions that are reached and not yet claimed are queued for receive-all.
				if (!HomeManager.instance.customMission.My_Missions [i].achieved) {
					receiveAll_Missions.Add (HomeManager.instance.customMission.My_Missions [i].index);
				}
			}
			else
				ans = 450 - ((HomeManager.instance.customMission.My_Missions [i].Mission_Point * 450) / HomeManager.instance.customMission.My_Missions [i].Mission_Total_Point);
			
			// Both edges get the same x offset, so the fill keeps its width and slides left by
			// ans; with ans 0 it sits fully in view.
			content_of_Mission.transform.GetChild (i).GetChild (0).GetChild (2).GetChild (0).GetChild (0).GetComponent<RectTransform> ().offsetMin = new Vector2 (-ans, 0);
			content_of_Mission.transform.GetChild (i).GetChild (0).GetChild (2).GetChild (0).GetChild (0).GetComponent<RectTransform> ().offsetMax = new Vector2 (-ans, 0);



			// Boss rewards take icon [2] ahead of the coin/diamond choice.
			if (HomeManager.instance.customMission.My_Missions [i].Boos_open) {
				content_of_Mission.transform.GetChild (i).GetChild (1).GetChild (0).GetChild (0).GetChild (0).GetComponent<Image> ().sprite = Cash_or_Daimond_sprite [2];
			}
			else if(HomeManager.instance.customMission.My_Missions [i].Cash_or_Daimond){
				content_of_Mission.transform.GetChild (i).GetChild (1).GetChild (0).GetChild (0).GetChild (0).GetComponent<Image> ().sprite = Cash_or_Daimond_sprite [0];
			}
			else {
				content_of_Mission.transform.GetChild (i).GetChild (1).GetChild (0).GetChild (0).GetChild (0).GetComponent<Image> ().sprite = Cash_or_Daimond_sprite [1];

			}
			// The amount shown is the base price, not price times how many totals the points
			// cover.
			content_of_Mission.transform.GetChild (i).GetChild (1).GetChild (0).GetChild (0).GetChild (1).GetComponent<Text> ().text = "x "+ HomeManager.instance.customMission.My_Missions [i].Achiev_Price.ToString ();


			// Example: rows 0..3, where row 2 is claimable and row 0 is started. Row 0 goes to
			// slot 0 and temp_posi becomes 1. Row 2 goes to claim_posi 1, so claim_posi becomes 2
			// and temp_posi 2. A row with zero points is put back at its own index i.
			if (HomeManager.instance.customMission.My_Missions [i].Mission_achiv && !HomeManager.instance.customMission.My_Missions [i].achieved) {

				print ("old--->" + i + "new---->" + claim_posi);

				setMissionsAt_newPosi (i, claim_posi);

				claim_posi++;
				temp_posi++;
			}
			else if((!HomeManager.instance.customMission.My_Missions [i].Mission_achiv) && (HomeManager.instance.customMission.My_Missions [i].Mission_Point>0)){
				// Started but unreached missions go after the claimable block. Because temp_posi
				// also advances for claimable rows, these rows sit behind all claimable rows
				// placed before them.
				setMissionsAt_newPosi (i, temp_posi);

				temp_posi++;
			}else {
				print ("old--->" + i + "new---i->" + i);
				setMissionsAt_newPosi (i, i);
			}
		}


		// Because rows were moved during filling, each row is matched back to its data by
		// description text. This means descriptions must be unique. The row's name is set to the
		// data index, which the claim handlers parse with int.Parse. A claimed row sent to the end
		// is not visited again, and the row moved up into its place is visited next.
		int claimed = 0;
		for (int i = 0; i < content_of_Mission.transform.childCount - claimed; i++) {
			for (int j = 0; j < HomeManager.instance.customMission.My_Missions.Count; j++) {
				if (content_of_Mission.transform.GetChild (i).GetChild (0).GetChild (1).GetComponent<Text> ().text == HomeManager.instance.customMission.My_Missions [j].Mission_Disc) {

					content_of_Mission.transform.GetChild (i).name = HomeManager.instance.customMission.My_Missions [j].index.ToString();

					// A claimed row shows the claimed mark (reward child 2) and the overlay at
					// child(0).child(4), hides the icon and amount, and moves to the end.
					if (HomeManager.instance.customMission.My_Missions [j].achieved) {
						content_of_Mission.transform.GetChild (i).GetChild (1).GetChild (0).GetChild (0).GetChild (2).gameObject.SetActive (true);
						content_of_Mission.transform.GetChild (i).GetChild (1).GetChild (0).GetChild (0).GetChild (0).gameObject.SetActive (false);
						content_of_Mission.transform.GetChild (i).GetChild (1).GetChild (0).GetChild (0).GetChild (1).gameObject.SetActive (false);
						content_of_Mission.transform.GetChild (i).GetChild (0).GetChild (4).gameObject.SetActive (true);
						content_of_Mission.transform.GetChild (i).SetSiblingIndex (content_of_Mission.transform.childCount - 1);
						claimed++;
						i--;
						break;
					} else {

						// Rows are reused on every refresh, so an unclaimed row must have its icon
						// and amount turned back on and its claimed marks turned off.
						content_of_Mission.transform.GetChild (i).GetChild (1).GetChild (0).GetChild (0).GetChild (0).gameObject.SetActive (true);
						content_of_Mission.transform.GetChild (i).GetChild (1).GetChild (0).GetChild (0).GetChild (1).gameObject.SetActive (true);
						content_of_Mission.transform.GetChild (i).GetChild (1).GetChild (0).GetChild (0).GetChild (2).gameObject.SetActive (false);
						content_of_Mission.transform.GetChild (i).GetChild (0).GetChild (4).gameObject.SetActive (false);
					}
				}
			}
		}
		// Calls CustomCalculation.instance.save_mission_data after every refresh, including each
		// one that follows a claim.
		CustomCalculation.instance.save_mission_data ();

		// The button is enabled only when something is pending. An alpha of 125 instead of 255
		// dims its label when it is disabled.
		if (receiveAll_Missions.Count > 0) {
			ReceiveAllBtn.GetComponent<Button> ().interactable = true;
			ReceiveAllBtn.transform.GetChild (0).GetComponent<Text> ().color = new Color32(255,255,0,255);
		} else {
			ReceiveAllBtn.GetComponent<Button> ().interactable = false;
			ReceiveAllBtn.transform.GetChild (0).GetComponent<Text> ().color = new Color32(255,255,0,125);
		}
	} 


	public void setAchiveAt_newPosi(int old_posi,int new_posi){
		content_of_Achiev.transform.GetChild (old_posi).SetSiblingIndex (new_posi);
	} 

	/// <summary>
	/// Works like setMissions but has no started-row group and no boss icon, and it caps points at
	/// the total.
	/// </summary>
	public void setAchivement(){

		temp_posi = 0;
		receiveAll_Achievs.Clear ();
		for (int i = 0; i < content_of_Achiev.transform.childCount; i++) {
			content_of_Achiev.transform.GetChild (i).GetChild (0).GetChild (0).GetChild (0).GetComponent<Text> ().text = HomeManager.instance.customMission.My_Achievs [i].Achiev_status;
			content_of_Achiev.transform.GetChild (i).GetChild (0).GetChild (1).GetComponent<Text> ().text = HomeManager.instance.customMission.My_Achievs [i].Achiev_Disc;

			if (HomeManager.instance.customMission.My_Achievs [i].Achiev_Point >= HomeManager.instance.customMission.My_Achievs [i].Achiev_Total_Point) {

				// Caps the stored points at the total, so 12 of 10 becomes 10 of 10. This makes
				// later achievement claims pay one price (mod 1).
				HomeManager.instance.customMission.My_Achievs[i].Achiev_Point =  HomeManager.instance.customMission.My_Achievs[i].Achiev_Total_Point;

				content_of_Achiev.transform.GetChild (i).GetChild (0).GetChild (3).GetComponent<Text> ().text = HomeManager.instance.customMission.My_Achievs [i].Achiev_Point + "/" + HomeManager.instance.customMission.My_Achievs [i].Achiev_Total_Point;


				// After the cap, points divided by total is 1, so ans = 450 - 450 = 0 and the bar
				// is full.
				if ((HomeManager.instance.customMission.My_Achievs [i].Achiev_Point/HomeManager.instance.customMission.My_Achievs [i].Achiev_Total_Point) > 0)
					ans = 450 - (((HomeManager.instance.customMission.My_Achievs [i].Achiev_Total_Point * 450)) / HomeManager.instance.customMission.My_Achievs [i].Achiev_Total_Point);
				else
				ans = 450 - ((HomeManager.instance.customMission.My_Achievs [i].Achiev_Point * 450) / HomeManager.instance.customMission.My_Achievs [i].Achiev_Total_Point);

				if (!HomeManager.instance.customMission.My_Achievs [i].achieved) {
					receiveAll_Achievs.Add (HomeManager.instance.customMission.My_Achievs [i].index);
				}
			} else {
				content_of_Achiev.transform.GetChild (i).GetChild (0).GetChild (3).GetComponent<Text> ().text = HomeManager.instance.customMission.My_Achievs [i].Achiev_Point + "/" + HomeManager.instance.customMission.My_Achievs [i].Achiev_Total_Point;

				ans = 450 - ((HomeManager.instance.customMission.My_Achievs [i].Achiev_Point * 450) / HomeManager.instance.customMission.My_Achievs [i].Achiev_Total_Point);
			}

			content_of_Achiev.transform.GetChild (i).GetChild (0).GetChild (2).GetChild (0).GetChild (0).GetComponent<RectTransform> ().offsetMin = new Vector2 (-ans, 0);
			content_of_Achiev.transform.GetChild (i).GetChild (0).GetChild (2).GetChild (0).GetChild (0).GetComponent<RectTransform> ().offsetMax = new Vector2 (-ans, 0);

			// Only the coin icon is set here; when Cash_or_Daimond is false the row keeps whatever
			// sprite it already has.
			if (HomeManager.instance.customMission.My_Achievs [i].Cash_or_Daimond) {
				content_of_Achiev.transform.GetChild (i).GetChild (1).GetChild (0).GetChild (0).GetChild (0).GetComponent<Image> ().sprite = Cash_or_Daimond_sprite [0];
			}
			content_of_Achiev.transform.GetChild (i).GetChild (1).GetChild (0).GetChild (0).GetChild (1).GetComponent<Text> ().text = "x "+HomeManager.instance.customMission.My_Achievs [i].Achiev_Price.ToString ();


			// Reached and unclaimed achievements fill slots from 0 upward; every other row is put
			// back at its own index i.
			if (HomeManager.instance.customMission.My_Achievs [i].Achiev_achiv && !HomeManager.instance.customMission.My_Achievs [i].achieved) {

				print ("old--->" + i + "new---->" + temp_posi);

				setAchiveAt_newPosi (i, temp_posi);

				temp_posi++;
			}else {
				print ("old--->" + i + "new---i->" + i);
				setAchiveAt_newPosi (i, i);
			}
		}

		// As for missions, a claimed row sent to the end is not visited again.
		int claimed = 0;
		for (int i = 0; i < content_of_Achiev.transform.childCount - claimed; i++)
		{
			for (int j = 0; j < HomeManager.instance.customMission.My_Achievs.Count; j++)
			{
				if (content_of_Achiev.transform.GetChild (i).GetChild (0).GetChild (1).GetComponent<Text> ().text == HomeManager.instance.customMission.My_Achievs [j].Achiev_Disc) {

					content_of_Achiev.transform.GetChild (i).name = HomeManager.instance.customMission.My_Achievs [j].index.ToString();

					// A claimed achievement is marked and moved to the end in the same way as a
					// claimed mission row.
					if (HomeManager.instance.customMission.My_Achievs [j].achieved) {
						content_of_Achiev.transform.GetChild (i).GetChild (1).GetChild (0).GetChild (0).GetChild (2).gameObject.SetActive (true);
						content_of_Achiev.transform.GetChild (i).GetChild (1).GetChild (0).GetChild (0).GetChild (0).gameObject.SetActive (false);
						content_of_Achiev.transform.GetChild (i).GetChild (1).GetChild (0).GetChild (0).GetChild (1).gameObject.SetActive (false);
						content_of_Achiev.transform.GetChild (i).GetChild (0).GetChild (4).gameObject.SetActive (true);
						content_of_Achiev.transform.GetChild (i).SetSiblingIndex (content_of_Achiev.transform.childCount - 1);
						claimed++;
						i--;
						break;
					} else {
						content_of_Achiev.transform.GetChild (i).GetChild (1).GetChild (0).GetChild (0).GetChild (0).gameObject.SetActive (true);
						content_of_Achiev.transform.GetChild (i).GetChild (1).GetChild (0).GetChild (0).GetChild (1).gameObject.SetActive (true);
						content_of_Achiev.transform.GetChild (i).GetChild (1).GetChild (0).GetChild (0).GetChild (2).gameObject.SetActive (false);
						content_of_Achiev.transform.GetChild (i).GetChild (0).GetChild (4).gameObject.SetActive (false);
					}
				}
			}
		}
		CustomCalculation.instance.save_mission_data ();

		// Missions and achievements share one receive-all button, so its state follows whichever
		// tab was refreshed last.
		if (receiveAll_Achievs.Count > 0) {
			ReceiveAllBtn.GetComponent<Button> ().interactable = true;
			ReceiveAllBtn.transform.GetChild (0).GetComponent<Text> ().color = new Color32(255,255,0,255);
		} else {
			ReceiveAllBtn.GetComponent<Button> ().interactable = false;
			ReceiveAllBtn.transform.GetChild (0).GetComponent<Text> ().color = new Color32(255,255,0,125);
		}

	} 

	/// <summary>
	/// Claim handler for a mission row. obj's parent is the row, and setMissions has named the row
	/// with the mission index. int.Parse throws a FormatException if that name is not a number.
	/// </summary>
	public void ClickOnReciveAchivement(GameObject obj){
		HomeManager.instance.BtnClickSound ();
		string positionhanddler = obj.transform.parent.name;
		posi = int.Parse(positionhanddler);
		print ("posi =- -- ----- ==== >> " + positionhanddler);
		print ("status  000- -- <<>>> " + HomeManager.instance.customMission.My_Missions [posi].Mission_com_show_status.ToString ());

		// The dialog opens only for a mission that is reached, not claimed, and has at least its
		// total in points. Otherwise the click does nothing beyond the sound.
		if (HomeManager.instance.customMission.My_Missions [posi].Mission_achiv && !HomeManager.instance.customMission.My_Missions [posi].achieved && HomeManager.instance.customMission.My_Missions [posi].Mission_Point>= HomeManager.instance.customMission.My_Missions [posi].Mission_Total_Point) {

			congrass_receiveMisions.SetActive (true);
			congrass_receiveMisions.transform.GetChild (0).GetChild (2).GetChild (0).GetChild (0).GetComponent<Text> ().text = "We have sent you " + HomeManager.instance.customMission.My_Missions [posi].Achiev_Price + " Cash for [ " + HomeManager.instance.customMission.My_Missions [posi].Mission_Disc + " ].";
			// Shows the first confirm button and hides the second; ClickOnReciveAchivements does
			// the opposite.
			congrass_receiveMisions.transform.GetChild (0).GetChild (3).GetChild (0).gameObject.SetActive (true);
			congrass_receiveMisions.transform.GetChild (0).GetChild (3).GetChild (1).gameObject.SetActive (false);
		}
	}

	/// <summary>
	/// Pays the entry stored in posi by the last claim click. status picks which list posi indexes.
	/// </summary>
	public void OpenDailogForRecieveMision(string status){
		HomeManager.instance.BtnClickSound ();
		if (status == "mission") {
			// mod is how many whole totals the points cover, using integer division. A total of 0
			// would throw here.
			int mod = (HomeManager.instance.customMission.My_Missions [posi].Mission_Point / HomeManager.instance.customMission.My_Missions [posi].Mission_Total_Point);
			
			print ("mod - - - - -> " + mod);
			if (mod > 0) {
				// Repeat missions keep the remainder and reopen. For example, 25 points with a
				// total of 10 gives mod 2, leaves 5 points, and pays price*2 coins. A boss reward
				// instead adds one boss fight (10 on "Boos_open_Level"), whatever mod is.
				if (HomeManager.instance.customMission.My_Missions [posi].Mission_status == "Repeat") {
					HomeManager.instance.customMission.My_Missions [posi].Mission_Point = HomeManager.instance.customMission.My_Missions [posi].Mission_Point - (mod * HomeManager.instance.customMission.My_Missions [posi].Mission_Total_Point);

					if (HomeManager.instance.customMission.My_Missions [posi].Boos_open) {
						PlayerPrefs.SetInt ("Boos_open_Level", PlayerPrefs.GetInt ("Boos_open_Level", 0) + 10);

					} else {
						PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins", 0) + HomeManager.instance.customMission.My_Missions [posi].Achiev_Price * mod);
					}
					HomeManager.instance.customMission.My_Missions [posi].Mission_achiv = false;
					HomeManager.instance.customMission.My_Missions [posi].achieved = false;
					HomeManager.instance.customMission.My_Missions [posi].Mission_com_show_status = false;

					HomeManager.instance.SetCashAndCoin ();
					print ("Mission_com_show_status ---- > " + HomeManager.instance.customMission.My_Missions [posi].Mission_com_show_status.ToString ());

					setMissions ();
				} else if (HomeManager.instance.customMission.My_Missions [posi].Mission_status == "Daily") {
					print ("Mission_com_show_status ---- cash or daimond------> " + HomeManager.instance.customMission.My_Missions [posi].Cash_or_Daimond.ToString ());
					if (HomeManager.instance.customMission.My_Missions [posi].Cash_or_Daimond) {
						PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins", 0) + HomeManager.instance.customMission.My_Missions [posi].Achiev_Price * mod);
					} else {
						PlayerPrefs.SetInt ("TotalDaimond", PlayerPrefs.GetInt ("TotalDaimond", 0) + HomeManager.instance.customMission.My_Missions [posi].Achiev_Price * mod);
					}
					HomeManager.instance.SetCashAndCoin ();
					HomeManager.instance.customMission.My_Missions [posi].achieved = true;
					setMissions ();
				}
			
			}
			print ("status  111- -- <<>>> " + HomeManager.instance.customMission.My_Missions [posi].Mission_com_show_status.ToString ());
		} else if (status == "achievement") {

			// mod is normally 1 here, because setAchivement has already capped the points at the
			// total.
			int mod = (HomeManager.instance.customMission.My_Achievs [posi].Achiev_Point / HomeManager.instance.customMission.My_Achievs [posi].Achiev_Total_Point);
			print ("mod - - - - -> " + mod);
			if (mod > 0) {

				PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins", 0) + HomeManager.instance.customMission.My_Achievs [posi].Achiev_Price * mod);
				HomeManager.instance.SetCashAndCoin ();
				// Calls CustomCalculation.instance.Cal_Complete5achievement before the entry is
				// marked achieved; the bulk handler makes the same call after marking it.
				CustomCalculation.instance.Cal_Complete5achievement ();
				HomeManager.instance.customMission.My_Achievs [posi].achieved = true;

				setAchivement ();
			}
		}
		// The dialog closes in every case, including when mod is 0 or nothing was paid.
		congrass_receiveMisions.SetActive(false);
		
	}




	/// <summary>
	/// Claim handler for an achievement row. It reads the row name as the index, in the same way as
	/// ClickOnReciveAchivement.
	/// </summary>
	public void ClickOnReciveAchivements(GameObject obj){
		HomeManager.instance.BtnClickSound ();
		string positionhanddler = obj.transform.parent.name;
		posi = int.Parse(positionhanddler);
		print ("posi =- -- ----- ==== >> " + positionhanddler);

		if (HomeManager.instance.customMission.My_Achievs [posi].Achiev_achiv && !HomeManager.instance.customMission.My_Achievs [posi].achieved && HomeManager.instance.customMission.My_Achievs [posi].Achiev_Point>= HomeManager.instance.customMission.My_Achievs [posi].Achiev_Total_Point) {

			congrass_receiveMisions.SetActive (true);
			congrass_receiveMisions.transform.GetChild (0).GetChild (2).GetChild (0).GetChild (0).GetComponent<Text> ().text = "We have sent you " + HomeManager.instance.customMission.My_Achievs [posi].Achiev_Price + " Cash for [ " + HomeManager.instance.customMission.My_Achievs [posi].Achiev_Disc + " ].";
			// Shows the second confirm button and hides the first, the reverse of the mission
			// handler.
			congrass_receiveMisions.transform.GetChild (0).GetChild (3).GetChild (1).gameObject.SetActive (true);
			congrass_receiveMisions.transform.GetChild (0).GetChild (3).GetChild (0).gameObject.SetActive (false);
		}
	}



	/// <summary>
	/// Only builds and shows the confirmation list; nothing is paid until Click_on_OK_RecieveAll.
	/// </summary>
	public void Click_on_RecieveAll(){
		HomeManager.instance.BtnClickSound ();
		if (!HomeManager.Custom_Mission_Achiev_flag) {
			if (receiveAll_Missions.Count > 0)
			{
				// Destroy is deferred until the end of the frame, so childCount and the child
				// indices stay fixed while this loop runs.
				for (int j = 0; j < Content_of_ReceiveAll.transform.childCount; j++) {
					Destroy (Content_of_ReceiveAll.transform.GetChild (j).gameObject);
				}
				Congrass_receiveall.SetActive (true);
				if (receiveAll_Missions.Count > 0) {
					for (int i = 0; i < receiveAll_Missions.Count; i++) {
						// SetParent keeps the world transform, so the local position, rotation and
						// scale are reset afterward to fit the entry inside the list.
						GameObject obj = Instantiate (content_of_receiveALL_prefab).gameObject;
						obj.transform.SetParent (Content_of_ReceiveAll.transform);
						obj.transform.localPosition = new Vector3 (0, obj.transform.localPosition.y, 0);
						obj.transform.localRotation = Quaternion.Euler (new Vector3 (0, 0 , 0));
						obj.transform.localScale = new Vector3 (1, 1, 1);
						obj.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = "We have sent you "+ HomeManager.instance.customMission.My_Missions[receiveAll_Missions[i]].Achiev_Price+" Cash for [ "+ HomeManager.instance.customMission.My_Missions[receiveAll_Missions[i]].Mission_Disc+" ].";
					}
				}
			}
		}
		else {
			if (receiveAll_Achievs.Count > 0)
			{
				for (int j = 0; j < Content_of_ReceiveAll.transform.childCount; j++) {
					Destroy (Content_of_ReceiveAll.transform.GetChild (j).gameObject);
				}
				Congrass_receiveall.SetActive (true);
				if (receiveAll_Achievs.Count > 0) {
					for (int i = 0; i < receiveAll_Achievs.Count; i++) {
						GameObject obj = Instantiate (content_of_receiveALL_prefab).gameObject;
						obj.transform.SetParent (Content_of_ReceiveAll.transform);
						obj.transform.localPosition = new Vector3 (0, obj.transform.localPosition.y, 0);
						obj.transform.localRotation = Quaternion.Euler (new Vector3 (0, 0 , 0));
						obj.transform.localScale = new Vector3 (1, 1, 1);
						obj.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = "We have sent you "+ HomeManager.instance.customMission.My_Achievs[receiveAll_Achievs[i]].Achiev_Price+" Cash for [ "+ HomeManager.instance.customMission.My_Achievs[receiveAll_Achievs[i]].Achiev_Disc+" ].";
					}
				}
			}
		}
	}

	/// <summary>
	/// Pays every index collected by the last refresh of the current tab, then refreshes that tab
	/// once at the end.
	/// </summary>
	public void Click_on_OK_RecieveAll(){
		HomeManager.instance.BtnClickSound ();

		if (!HomeManager.Custom_Mission_Achiev_flag) {
			Congrass_receiveall.SetActive (false);
			if (receiveAll_Missions.Count > 0) {
				for (int i = 0; i < receiveAll_Missions.Count; i++) {
					posi =  receiveAll_Missions [i];
					print ("posi =- -- ----- ==== >> " + posi);
					// For missions this checks the reached flag and the points. Only unclaimed
					// entries are added to the list in the first place.
					if (HomeManager.instance.customMission.My_Missions [posi].Mission_achiv && HomeManager.instance.customMission.My_Missions [posi].Mission_Point>= HomeManager.instance.customMission.My_Missions [posi].Mission_Total_Point) {
						int mod = (HomeManager.instance.customMission.My_Missions [posi].Mission_Point / HomeManager.instance.customMission.My_Missions [posi].Mission_Total_Point);
						print ("mod - - - - -> " + mod);
						if (mod > 0) {
							// Repeat missions keep the remainder of their points and reopen.
							// They pay coins, or one boss fight as a single claim does.
							if (HomeManager.instance.customMission.My_Missions [posi].Mission_status == "Repeat") {
								// Same payout as a single Repeat claim, but setMissions is not
								// called for each entry; the single refresh after the loop covers
								// all of them.
								HomeManager.instance.customMission.My_Missions [posi].Mission_Point = HomeManager.instance.customMission.My_Missions [posi].Mission_Point - (mod * HomeManager.instance.customMission.My_Missions [posi].Mission_Total_Point);
								if (HomeManager.instance.customMission.My_Missions [posi].Boos_open)
									PlayerPrefs.SetInt ("Boos_open_Level", PlayerPrefs.GetInt ("Boos_open_Level", 0) + 10);
								else
									PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins", 0) + HomeManager.instance.customMission.My_Missions [posi].Achiev_Price * mod);
								HomeManager.instance.SetCashAndCoin ();

								HomeManager.instance.customMission.My_Missions [posi].Mission_achiv = false;
								HomeManager.instance.customMission.My_Missions [posi].achieved = false;
								HomeManager.instance.customMission.My_Missions [posi].Mission_com_show_status = false;

								print ("Mission_com_show_status ---- 11> " + HomeManager.instance.customMission.My_Missions [posi].Mission_com_show_status.ToString ());

							} else if (HomeManager.instance.customMission.My_Missions [posi].Mission_status == "Daily") {
								print ("Mission_com_show_status ---- cash or daimond------> " + HomeManager.instance.customMission.My_Missions [posi].Cash_or_Daimond.ToString ());
								if (HomeManager.instance.customMission.My_Missions [posi].Cash_or_Daimond) {
									PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins", 0) + HomeManager.instance.customMission.My_Missions [posi].Achiev_Price * mod);
								} else {
									PlayerPrefs.SetInt ("TotalDaimond", PlayerPrefs.GetInt ("TotalDaimond", 0) + HomeManager.instance.customMission.My_Missions [posi].Achiev_Price * mod);
								}
								HomeManager.instance.SetCashAndCoin ();
								HomeManager.instance.customMission.My_Missions [posi].achieved = true;

							}
						}
					}
				}
				// Refreshing rebuilds receiveAll_Missions. Repeat missions that stay at or over
				// their total after the subtraction show up again, and the others drop out.
				setMissions ();
			}
		} else {
			Congrass_receiveall.SetActive (false);
			if (receiveAll_Achievs.Count > 0) {
				for (int i = 0; i < receiveAll_Achievs.Count; i++) {
					posi =  receiveAll_Achievs [i];
					print ("posi =- -- ----- ==== >> " + posi);
					// For achievements the check also requires the entry to be not yet achieved.
					if (HomeManager.instance.customMission.My_Achievs [posi].Achiev_achiv && !HomeManager.instance.customMission.My_Achievs [posi].achieved && HomeManager.instance.customMission.My_Achievs [posi].Achiev_Point>= HomeManager.instance.customMission.My_Achievs [posi].Achiev_Total_Point) {
						int mod = (HomeManager.instance.customMission.My_Achievs [posi].Achiev_Point / HomeManager.instance.customMission.My_Achievs [posi].Achiev_Total_Point);
						print ("mod - - - - -> " + mod);
						if (mod > 0) {

							PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins", 0) + HomeManager.instance.customMission.My_Achievs [posi].Achiev_Price * mod);
							HomeManager.instance.SetCashAndCoin ();
							HomeManager.instance.customMission.My_Achievs [posi].achieved = true;
							// Calls CustomCalculation.instance.Cal_Complete5achievement once for
							// each achievement paid in this loop.
							CustomCalculation.instance.Cal_Complete5achievement ();


						}
					}
				}
				// Refreshing reorders the newly claimed rows to the end and rebuilds
				// receiveAll_Achievs along with the button state.
				setAchivement ();
			}
		}
	}

}
