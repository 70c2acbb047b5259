/*
 * Tracks hit points for the player and for each enemy, and drives what follows a hit or a kill.
 * Start picks the starting health from player upgrades, level data or saved values, depending on
 * the enemy type and the game mode. ApplyDamage scales incoming damage and either forwards it to a
 * referer or subtracts it, then updates the player's bar or the enemy's floating indicator. A kill
 * updates spawn and kill counters held as statics on other classes and plays a death animation;
 * when a wave empties it moves the player on, and a boss kill starts a two-bomb sequence instead.
 * GameComplete, run as a coroutine, records progress in PlayerPrefs and fills the results panel.
 */
using System.Collections;
using Firebase.Analytics;
using UnityEngine;

public class HealthManager : MonoBehaviour {
	/// <summary>
	/// Taken from the same GameObject in Start; when it is null, a kill plays no death animation
	/// and skips the spawn and kill counters, but the wave check still runs.
	/// </summary>
	Animator animator;
	public bool isPlayer;
	public float health = 10f;
	public bool removeColliderOnDeath;
	/// <summary>
	/// When set, this object keeps no health of its own: damage, after this object's factor, is
	/// passed on and IsDead reports the referer's state.
	/// </summary>
	public HealthManager referer;
	/// <summary>
	/// Multiplies every hit before it is applied or forwarded. A referer applies its own factor
	/// again, so damage 10 with factors 2 and 1.5 removes 30.
	/// </summary>
	public float damageFactor = 1f;

	public UnityEngine.UI.Text healthText;

	[HideInInspector]
	public float DamageHealth;

	/// <summary>
	/// Every HealthManager assigns this in Start, player and enemies alike, so it points at
	/// whichever one started last.
	/// </summary>
	public static HealthManager instance;
	/// <summary>
	/// Coin reward chosen by area in GameComplete and added to TotalCoins.
	/// </summary>
	public int local_score;
	void Start () {
		DamageHealth = 0f;
		instance = this;
		animator = GetComponent<Animator>();
		if(isPlayer){
			// The level defaults to 0 and indexes Player.instance.health_player, so the array
			// needs an entry for every reachable upgrade level.
			if(PlayerPrefs.GetInt ("IncreaseHealth_Level", 0) >= 0){
				health = Player.instance.health_player [PlayerPrefs.GetInt ("IncreaseHealth_Level", 0)];

				// Health_Player keeps the full value as the denominator for the player's health
				// bar, while health itself goes down.
				Player.instance.Health_Player =health;
			}
			// Looked up by hierarchy path, so renaming any UI object on that path leaves
			// healthText unset and Update shows nothing.
			healthText = GameObject.Find("UI/InGameUI/CharacterStatus/HealthText").GetComponent<UnityEngine.UI.Text>();
		}
		else{
			string zombie_type= gameObject.GetComponent<EnemyType>().type.ToString();
			// Stage mode takes health from LevelGenrator and saves it, and the other modes read
			// those saved values back. A type with no matching branch keeps the health set in the
			// inspector, and that includes BOSS in stage mode.
			if(PlayerPrefs.GetString("GameModeName", "STAGE_LEVEL") == "STAGE_LEVEL"){
				if(zombie_type == "L1"){
					health = LevelGenrator._Zombie1_health;
					PlayerPrefs.SetFloat ("_Zombie1_health",health);
				}
				else if (zombie_type == "M2"){
					health = LevelGenrator._Zombie2_health;
					PlayerPrefs.SetFloat ("_Zombie2_health",health);
				}
				else if (zombie_type == "M3"){
					health = LevelGenrator._Zombie3_health;
					PlayerPrefs.SetFloat ("_Zombie3_health",health);
				}
				else if (zombie_type == "M4"){
					health = LevelGenrator._Zombie4_health;
					PlayerPrefs.SetFloat ("_Zombie4_health",health);
				}
				else if (zombie_type == "M5"){
					health = LevelGenrator._Zombie5_health;
					PlayerPrefs.SetFloat ("_Zombie5_health",health);
				}
				else if (zombie_type == "M6"){
					health = LevelGenrator._Zombie6_health;
					PlayerPrefs.SetFloat ("_Zombie6_health",health);
				}
				
			}else{
				if(zombie_type == "L1"){
					// Defaults of 20, 20, 20, 120, 150 and 230 apply only when stage mode has
					// never saved a value for that type.
					health = PlayerPrefs.GetFloat ("_Zombie1_health",20);
				}
				else if (zombie_type == "M2"){
					health = PlayerPrefs.GetFloat ("_Zombie2_health",20);
				}
				else if (zombie_type == "M3"){
					health = PlayerPrefs.GetFloat ("_Zombie3_health",20);
				}
				else if (zombie_type == "M4"){
					health = PlayerPrefs.GetFloat ("_Zombie4_health",120);
				}
				else if (zombie_type == "M5"){
					health = PlayerPrefs.GetFloat ("_Zombie5_health",150);
				}
				else if (zombie_type == "M6"){
					health = PlayerPrefs.GetFloat ("_Zombie6_health",230);
				}
				else if (zombie_type == "BOSS"){
					// Boss health steps up with the highest level reached. For example,
					// LastCurrentLevel 18 fails the first test (≤15) and passes the second (≤20),
					// so the boss gets 15000.
					if(PlayerPrefs.GetInt ("LastCurrentLevel",0) <= 15){
						health = 9000;
					}else if(PlayerPrefs.GetInt ("LastCurrentLevel",0) <= 20){
						health = 15000;
					}else if(PlayerPrefs.GetInt ("LastCurrentLevel",0) <= 30){
						health = 27000;
					}else if(PlayerPrefs.GetInt ("LastCurrentLevel",0) <= 40){
						health = 32000;
					}else if(PlayerPrefs.GetInt ("LastCurrentLevel",0) <= 50){
						health = 40000;
					}else if(PlayerPrefs.GetInt ("LastCurrentLevel",0) > 50){
						health = 45000;
					}
				}
			}
		}
	}

	void Update()
	{
		if(healthText)
		{
			healthText.text = "HP: "+health.ToString();
		}
	}

	public void ApplyDamage (float damage)
	{
		
		// Once health is 0 every later hit returns here, so the kill handling below runs only once
		// per object unless SetHealth lifts health again.
		if (IsDead)
			return;
		
		damage *= damageFactor;

		if (referer)
			referer.ApplyDamage(damage);
		else
		{
			health -= damage;
			
			// Health is clamped to 0 so the HP text and later ratios never go negative.
			if(health <= 0f)
			{
				health = 0;
				if(gameObject.tag == "Player"){
					// Only the health that was left counts, so the total stops at the maximum.
					Player.instance.DamageHealth = Player.instance.Health_Player;
					// Bar width is the remaining share of 250 units; with DamageHealth forced to
					// the full health just above, it comes out 0.
					float parsentage = (Player.instance.Health_Player - Player.instance.DamageHealth) * 250 / Player.instance.Health_Player;
					print("DamageHealth &  Player_Helth ----- >  "+Player.instance.DamageHealth +" - - -- - - - - --  > >> >  "+parsentage);
					InputManager.instance.PlayerHealthIndicator.GetComponent<RectTransform>().sizeDelta = new Vector2 (parsentage,0);
				}


				if(gameObject.tag != "Player"){
					if(PlayerPrefs.GetString("GameModeName", "STAGE_LEVEL") == "STAGE_LEVEL" ){
						gameObject.GetComponent<Chasing>().Health_indicator.SetActive(false);
						// Laps count from 1, so lap 1 decrements slot 0 of the per-lap remaining
						// count.
						LevelGenrator.instance.LapWise_TotalZombies[ EnemySpawner.lap -1 ] = LevelGenrator.instance.LapWise_TotalZombies[ EnemySpawner.lap -1] - 1;
					}
					if(PlayerPrefs.GetString("GameModeName", "STAGE_LEVEL") == "SERVIVAL_LEVEL" ){
						gameObject.GetComponent<Chasing>().Health_indicator.SetActive(false);
					}
					if(PlayerPrefs.GetString("GameModeName", "STAGE_LEVEL") == "BOSS" ){
						if(gameObject.GetComponent<EnemyType>().type.ToString() == "BOSS"){
							gameObject.GetComponent<ChasingBoss>().Health_indicator.SetActive(false);
						}else{
							gameObject.GetComponent<Chasing>().Health_indicator.SetActive(false);
						}
					}
				}

				if(animator){
					if(PlayerPrefs.GetString("GameModeName", "STAGE_LEVEL") != "BOSS"){
							// In boss mode none of these counters change, so boss-mode kills of
							// ordinary enemies do not add to kill_count.
							EnemySpawner.no_of_zombie_created = EnemySpawner.no_of_zombie_created -1;
							EnemySpawner.count_Zombie = EnemySpawner.count_Zombie + 1;
							InputManager.instance.kill_count = InputManager.instance.kill_count + 1;
							
							InputManager.instance.SetZombieText();

						// Slots 3 and 4 of body_parts decide the pose: if either is inactive the
						// enemy dies crawling, and the per-type tallies below are skipped.
						if(!gameObject.GetComponent<Chasing>().body_parts[3].activeSelf || !gameObject.GetComponent<Chasing>().body_parts[4].activeSelf){
							animator.SetTrigger("CrawlDead");
						}else{
							
							if(gameObject.GetComponent<EnemyType>().type.ToString() == "M6"){
								if(PlayerPrefs.GetString("GameModeName", "STAGE_LEVEL") == "STAGE_LEVEL"){
									// Slot order in TypeOfZombie_in_thisLevel is L1 to 0, M2 to 1,
									// M3 to 2, M4 to 3, M5 to 4 and M6 to 5.
									LevelGenrator.instance.TypeOfZombie_in_thisLevel[5] = LevelGenrator.instance.TypeOfZombie_in_thisLevel[5] - 1;	
								}
								// The int overload excludes its upper bound, so this picks 0 or 1,
								// giving an even split between Dead2 and Dead5.
								if(Random.Range(0, 2) == 0){
									animator.SetTrigger("Dead2");	
								}else{
									animator.SetTrigger("Dead5");
								}
								
							}else{
								if(PlayerPrefs.GetString("GameModeName", "STAGE_LEVEL") == "STAGE_LEVEL"){
									if(gameObject.GetComponent<EnemyType>().type.ToString() == "M5"){
										LevelGenrator.instance.TypeOfZombie_in_thisLevel[4] = LevelGenrator.instance.TypeOfZombie_in_thisLevel[4] - 1;
									}else if(gameObject.GetComponent<EnemyType>().type.ToString() == "M4"){
										LevelGenrator.instance.TypeOfZombie_in_thisLevel[3] = LevelGenrator.instance.TypeOfZombie_in_thisLevel[3] - 1;
									}else if(gameObject.GetComponent<EnemyType>().type.ToString() == "M3"){
										LevelGenrator.instance.TypeOfZombie_in_thisLevel[2] = LevelGenrator.instance.TypeOfZombie_in_thisLevel[2] - 1;
									}else if(gameObject.GetComponent<EnemyType>().type.ToString() == "M2"){
										LevelGenrator.instance.TypeOfZombie_in_thisLevel[1] = LevelGenrator.instance.TypeOfZombie_in_thisLevel[1] - 1;
									}else if(gameObject.GetComponent<EnemyType>().type.ToString() == "L1"){
										LevelGenrator.instance.TypeOfZombie_in_thisLevel[0] = LevelGenrator.instance.TypeOfZombie_in_thisLevel[0] - 1;
									}
								}
							// Gives 0 to 4, one value for each of the five death triggers below.
							int rdm =	Random.Range(0, 5);

							if(rdm == 0){
								animator.SetTrigger("Dead");
							}else if(rdm == 1){
								animator.SetTrigger("Dead2");
							}else if(rdm == 2){
								animator.SetTrigger("Dead3");
							}else if(rdm == 3){
								animator.SetTrigger("Dead4");
							}else{
								animator.SetTrigger("Dead5");
							}
							}	
						}
					}else{
						// In boss mode, ordinary enemies still get a death animation; only the
						// BOSS type takes the else branch.
						if(gameObject.GetComponent<EnemyType>().type.ToString() != "BOSS"){
						if(!gameObject.GetComponent<Chasing>().body_parts[3].activeSelf || !gameObject.GetComponent<Chasing>().body_parts[4].activeSelf){
							animator.SetTrigger("CrawlDead");
						}else{

							if(gameObject.GetComponent<EnemyType>().type.ToString() == "M6"){
								if(PlayerPrefs.GetString("GameModeName", "STAGE_LEVEL") == "STAGE_LEVEL"){
									LevelGenrator.instance.TypeOfZombie_in_thisLevel[5] = LevelGenrator.instance.TypeOfZombie_in_thisLevel[5] - 1;	
								}
								if(Random.Range(0, 2) == 0){
									animator.SetTrigger("Dead2");	
								}else{
									animator.SetTrigger("Dead5");
								}
								
							}else{
								if(PlayerPrefs.GetString("GameModeName", "STAGE_LEVEL") == "STAGE_LEVEL"){
									if(gameObject.GetComponent<EnemyType>().type.ToString() == "M5"){
										LevelGenrator.instance.TypeOfZombie_in_thisLevel[4] = LevelGenrator.instance.TypeOfZombie_in_thisLevel[4] - 1;
									}else if(gameObject.GetComponent<EnemyType>().type.ToString() == "M4"){
										LevelGenrator.instance.TypeOfZombie_in_thisLevel[3] = LevelGenrator.instance.TypeOfZombie_in_thisLevel[3] - 1;
									}else if(gameObject.GetComponent<EnemyType>().type.ToString() == "M3"){
										LevelGenrator.instance.TypeOfZombie_in_thisLevel[2] = LevelGenrator.instance.TypeOfZombie_in_thisLevel[2] - 1;
									}else if(gameObject.GetComponent<EnemyType>().type.ToString() == "M2"){
										LevelGenrator.instance.TypeOfZombie_in_thisLevel[1] = LevelGenrator.instance.TypeOfZombie_in_thisLevel[1] - 1;
									}else if(gameObject.GetComponent<EnemyType>().type.ToString() == "L1"){
										LevelGenrator.instance.TypeOfZombie_in_thisLevel[0] = LevelGenrator.instance.TypeOfZombie_in_thisLevel[0] - 1;
									}
								}
							int rdm =	Random.Range(0, 5);

							if(rdm == 0){
								animator.SetTrigger("Dead");
							}else if(rdm == 1){
								animator.SetTrigger("Dead2");
							}else if(rdm == 2){
								animator.SetTrigger("Dead3");
							}else if(rdm == 3){
								animator.SetTrigger("Dead4");
							}else{
								animator.SetTrigger("Dead5");
							}
							}	
						}
					}else{
						animator.speed = 0.6f;
						print("Boss Completed");
						// The parent's Animator is switched off so it stops driving the boss while
						// the child Animator plays boss2_dead at 0.6 speed.
						gameObject.transform.parent.gameObject.GetComponent<Animator>().enabled = false;
						gameObject.transform.GetComponent<Animator>().SetTrigger("boss2_dead");
						InputManager.instance.boss_kill_flag_for_blast = true;
						EnemySpawner.instance.Ready_4_Play = false;
						WeaponBase.instance.isReloading = true;
						InputManager.instance.preventPausePAnel = true;
						InputManager.instance.Pause_btn.GetComponent<UnityEngine.UI.Button>().interactable = false;
						WeaponBase.instance.crosshair.gameObject.SetActive(false);
						// Stops the spawn coroutine by its name; this only works if it was started
						// with the same string.
						EnemySpawner.instance.StopCoroutine("zombie_create_in_boss");
						// The first bomb appears at a fixed world position, and the coroutine
						// started below places the second one.
						Instantiate(InputManager.instance.Bomb, new Vector3(19.22f, 0.09f, -17.32f), Quaternion.identity);
						
						StartCoroutine(Bomb_blast_after_boss_kill());
						
					}
				}
				// The boss-mode branch ends above, so the wave check below runs for the kills of every mode.
						
						print("over - - - -  > > "+EnemySpawner.no_of_zombie_created);

						if(PlayerPrefs.GetString("GameModeName", "STAGE_LEVEL") == "SERVIVAL_LEVEL"){
							
							// The wave is over when the live count reaches 0. The player then
							// moves on, any slow-gun effect is removed, and every listed wall
							// turns gray.
							if(EnemySpawner.no_of_zombie_created == 0){
								Player.instance.MoveNextPosition();
								
								if(GameObject.FindGameObjectWithTag("Slow_Gun_Kill_effect") != null){
								DestroyObject(GameObject.FindGameObjectWithTag("Slow_Gun_Kill_effect"));
								}

								// for checking wall color black to gray untill current area
								for(int i = 0 ; i < InputManager.instance.wall_color_black.Length; i++)
								{
									InputManager.instance.wall_color_black[i].color = new Color32 (106, 106, 106,255);
								}

							}

						}else if(PlayerPrefs.GetString("GameModeName", "STAGE_LEVEL") != "BOSS"){
							
							
							if(EnemySpawner.no_of_zombie_created == 0){
								// On the last lap the wave end only slows this animator to 0.4;
								// the player is not moved.
								if(EnemySpawner.lap == LevelGenrator._TotalLap){
									animator.speed = 0.4f;
									print("game complete in Health manager");
								}
								else{
									Player.instance.MoveNextPosition();
									
									if(GameObject.FindGameObjectWithTag("Slow_Gun_Kill_effect") != null){
									DestroyObject(GameObject.FindGameObjectWithTag("Slow_Gun_Kill_effect"));
									}

								// for checking wall color black to gray untill current area
								for(int i = 0 ; i < InputManager.instance.wall_color_black.Length; i++)
								{
									InputManager.instance.wall_color_black[i].color = new Color32 (106, 106, 106,255);
								}

								}
							}
						}
						
			}
			}
			else{
				
				// show health indicator when fire on enemy
				if(gameObject.tag == "Enemy" ){
					// The indicator appears only when the scaled hit is no larger than
					// zombie_Health, so a hit above that leaves the bar as it was.
					if(damage <= gameObject.GetComponent<Chasing>().zombie_Health){
						gameObject.GetComponent<Chasing>().Health_indicator.SetActive(true);
						if(!gameObject.GetComponent<Chasing>().body_parts[3].activeSelf || !gameObject.GetComponent<Chasing>().body_parts[4].activeSelf){
							// Crawling enemies get the indicator lowered to a local height of
							// 0.507.
							gameObject.GetComponent<Chasing>().Health_indicator.transform.localPosition = new Vector3(gameObject.GetComponent<Chasing>().Health_indicator.transform.localPosition.x,0.507f,gameObject.GetComponent<Chasing>().Health_indicator.transform.localPosition.z) ;
						}

						float remaining_health_parcentage;
						// The bar's x scale is the fraction left. For example, health 30 of
						// zombie_Health 120 gives 0.25.
						remaining_health_parcentage = health /gameObject.GetComponent<Chasing>().zombie_Health;

						print("ramain_zombie _Health- - - - >>>>"+remaining_health_parcentage);
						gameObject.GetComponent<Chasing>().Health_indicator.transform.GetChild(0).transform.localScale = new Vector3(remaining_health_parcentage,
						gameObject.GetComponent<Chasing>().Health_indicator.transform.GetChild(0).transform.localScale.y,
						gameObject.GetComponent<Chasing>().Health_indicator.transform.GetChild(0).transform.localScale.z);
					}
					
				}
				
				// show health indicator when fire on Boss Enemy
				if(gameObject.tag == "Boss_Enemy"){
					if(damage <= gameObject.GetComponent<ChasingBoss>().zombie_Health){
						gameObject.GetComponent<ChasingBoss>().Health_indicator.SetActive(true);
						float remaining_health_parcentage;
						remaining_health_parcentage = health /gameObject.GetComponent<ChasingBoss>().zombie_Health;
						gameObject.GetComponent<ChasingBoss>().Health_indicator.transform.GetChild(0).transform.localScale = new Vector3(remaining_health_parcentage,
						gameObject.GetComponent<ChasingBoss>().Health_indicator.transform.GetChild(0).transform.localScale.y,
						gameObject.GetComponent<ChasingBoss>().Health_indicator.transform.GetChild(0).transform.localScale.z);
					}
					
				}

				if(gameObject.tag == "Player"){
					// DamageHealth builds up across hits. With Health_Player 100 and 30 taken, the
					// width is (100 − 30) × 250 / 100 = 175.
					Player.instance.DamageHealth = Player.instance.DamageHealth+ damage;
					float parsentage = (Player.instance.Health_Player - Player.instance.DamageHealth) * 250 / Player.instance.Health_Player;
					InputManager.instance.PlayerHealthIndicator.GetComponent<RectTransform>().sizeDelta = new Vector2 (parsentage,0);
				}
			}

			
		}
		// Runs after every hit that gets past the IsDead check. With a referer it runs once in the
		// referer's call and once here.
		InputManager.instance.RankCounter();
	}


	/// <summary>
	/// Waits 1.5 s, drops a second bomb, waits another 1.5 s, then stops firing and ends every
	/// Enemy-tagged object whose shouldUpdate is set.
	/// </summary>
	IEnumerator Bomb_blast_after_boss_kill(){
				yield return new WaitForSeconds (1.5f);
					Instantiate(InputManager.instance.Bomb, new Vector3( 26.04f, 0.09f, -20.48f), Quaternion.identity);
						yield return new WaitForSeconds (1.5f);
					Player.fire_flag = false;
					InputManager.fire_ButtonClick = false;
					WeaponBase.instance.isReloading = true;
							foreach(GameObject go in GameObject.FindGameObjectsWithTag("Enemy"))
							{
								if(go.GetComponent<Chasing>().shouldUpdate){
									// Health is set directly rather than through ApplyDamage, so
									// these deaths change no counters and run no wave check.
									go.GetComponent<HealthManager>().health =0;
									go.transform.GetComponent<Animator>().SetTrigger("Dead");
									print("jay che  = = = = "+go.name);

								}
							}
	}

	/// <summary>
	/// An iterator, so nothing in it runs unless it is passed to StartCoroutine.
	/// </summary>
	public IEnumerator GameComplete(){
		print("Area no - - - >>>"+PlayerPrefs.GetInt("Area_No",0) +"------ > " );	

		if(PlayerPrefs.GetInt("Area_No",0) == 0){
			// GetInt without a default returns 0 for a missing key, so this block counts only the
			// first clear of a level: the analytics event, the CustomCalculation tally and
			// total_completed_level_.
			if(PlayerPrefs.GetInt("Area1_LockLevel_"+(PlayerPrefs.GetInt ("LevelID",0)+1))== 0){
				if(PlayerPrefs.GetInt ("FireBase_Avail",0) == 1){
						print("event pde che =====>>>>>>>>>>>>   Area 1   >>>>>>>>>>>>>>=== Level_"+ (PlayerPrefs.GetInt ("LevelID",0)+1) + "_Competed ========= > all event done " );
	    				FirebaseAnalytics.LogEvent("ZombieShooter_Area_1_Level_"+ (PlayerPrefs.GetInt ("LevelID",0)+1) +"_Competed.", "Area_1_Level_"+ (PlayerPrefs.GetInt ("LevelID",0)+1) +"_Competed", 1);
				}

				CustomCalculation.instance.Cal_PlayNewStage10Times();
				
				PlayerPrefs.SetInt("total_completed_level_", PlayerPrefs.GetInt("total_completed_level_",0) +1);
			}
			// Sets the flag for the next level, LevelID + 1, while the rank is stored under the
			// current LevelID.
			PlayerPrefs.SetInt("Area1_LockLevel_"+(PlayerPrefs.GetInt ("LevelID",0)+1),1);
			PlayerPrefs.SetString("Area1_Rank_"+PlayerPrefs.GetInt ("LevelID"),InputManager.instance.Rank_str);
			print("Area 1 lock openof level >>>>" + (PlayerPrefs.GetInt ("LevelID",0)+1) +" - - - >>>"+ PlayerPrefs.GetInt("Area1_LockLevel_"+(PlayerPrefs.GetInt ("LevelID",0)+1))+"------ > " );

			// Clearing levels 4, 8, 12, 16 and 20 of an area unlocks stones 0 to 4. For example,
			// LevelID 19 sets LockLevel_20, unlocks stone 4, moves Area_No on and opens level 0 of
			// the next area.
			if(PlayerPrefs.GetInt("Area1_LockLevel_4",0) == 1){
				PlayerPrefs.SetInt("Area1_Lock_Stone_0",1);
			}
			if(PlayerPrefs.GetInt("Area1_LockLevel_8",0) == 1){
				PlayerPrefs.SetInt("Area1_Lock_Stone_1",1);
			}
			if(PlayerPrefs.GetInt("Area1_LockLevel_12",0) == 1){
				PlayerPrefs.SetInt("Area1_Lock_Stone_2",1);
			}
			if(PlayerPrefs.GetInt("Area1_LockLevel_16",0) == 1){
				PlayerPrefs.SetInt("Area1_Lock_Stone_3",1);
			}
			if(PlayerPrefs.GetInt("Area1_LockLevel_20",0) == 1){
				PlayerPrefs.SetInt("Area1_Lock_Stone_4",1);
				PlayerPrefs.SetInt("Area_No",1);
				PlayerPrefs.SetInt("Area2_LockLevel_0",1);
			}
			// Coins rise with the area: 500, then 700, then 900 for every later area.
			local_score = 500;
			
		}else if(PlayerPrefs.GetInt("Area_No",0) == 1){
			if(PlayerPrefs.GetInt("Area2_LockLevel_"+(PlayerPrefs.GetInt ("LevelID",0)+1))== 0){
				if(PlayerPrefs.GetInt ("FireBase_Avail",0) == 1){
						print("event pde che =====>>>>>>>>>>>>   Area 2   >>>>>>>>>>>>>>=== Level_"+ (PlayerPrefs.GetInt ("LevelID",0)+1) + "_Competed ========= > all event done " );
	    				FirebaseAnalytics.LogEvent("ZombieShooter_Area_2_Level_"+ (PlayerPrefs.GetInt ("LevelID",0)+1) +"_Competed.", "Area_2_Level_"+ (PlayerPrefs.GetInt ("LevelID",0)+1) +"_Competed", 1);
				}

				CustomCalculation.instance.Cal_PlayNewStage10Times();

				PlayerPrefs.SetInt("total_completed_level_", PlayerPrefs.GetInt("total_completed_level_",0) +1);
			}
			print("level complete....   >>>>>>>>>>>>>>=== " +PlayerPrefs.GetInt("Area2_LockLevel_"+(PlayerPrefs.GetInt ("LevelID",0)+1))+ "____________Competed ===="+(PlayerPrefs.GetInt ("LevelID",0)+1)+"===== > all event done " );
			PlayerPrefs.SetInt("Area2_LockLevel_"+(PlayerPrefs.GetInt ("LevelID",0)+1),1);

			print("level complete....   >>>>>>>>>>>>>>=== " +PlayerPrefs.GetInt("Area2_LockLevel_"+(PlayerPrefs.GetInt ("LevelID",0)+1))+ "____________Competed ===="+(PlayerPrefs.GetInt ("LevelID",0)+1)+"===== > all event done " );
			PlayerPrefs.SetString("Area2_Rank_"+PlayerPrefs.GetInt ("LevelID"),InputManager.instance.Rank_str);
			if(PlayerPrefs.GetInt("Area2_LockLevel_4",0) == 1){
				PlayerPrefs.SetInt("Area2_Lock_Stone_0",1);
			}
			if(PlayerPrefs.GetInt("Area2_LockLevel_8",0) == 1){
				PlayerPrefs.SetInt("Area2_Lock_Stone_1",1);
			}
			if(PlayerPrefs.GetInt("Area2_LockLevel_12",0) == 1){
				PlayerPrefs.SetInt("Area2_Lock_Stone_2",1);
			}
			if(PlayerPrefs.GetInt("Area2_LockLevel_16",0) == 1){
				PlayerPrefs.SetInt("Area2_Lock_Stone_3",1);
			}
			if(PlayerPrefs.GetInt("Area2_LockLevel_20",0) == 1){
				PlayerPrefs.SetInt("Area2_Lock_Stone_4",1);
				PlayerPrefs.SetInt("Area_No",2);
				PlayerPrefs.SetInt("Area3_LockLevel_0",1);
			}
			local_score = 700;
		}else{
			if(PlayerPrefs.GetInt("Area3_LockLevel_"+(PlayerPrefs.GetInt ("LevelID",0)+1))== 0){
				if(PlayerPrefs.GetInt ("FireBase_Avail",0) == 1){
						print("event pde che =====>>>>>>>>>>>>   Area 3   >>>>>>>>>>>>>>=== Level_"+ (PlayerPrefs.GetInt ("LevelID",0)+1) + "_Competed ========= > all event done " );
	    				FirebaseAnalytics.LogEvent("ZombieShooter_Area_3_Level_"+ (PlayerPrefs.GetInt ("LevelID",0)+1) +"_Competed.", "Area_3_Level_"+ (PlayerPrefs.GetInt ("LevelID",0)+1) +"_Competed", 1);
				}

				CustomCalculation.instance.Cal_PlayNewStage10Times();

				PlayerPrefs.SetInt("total_completed_level_", PlayerPrefs.GetInt("total_completed_level_",0) +1);
			}
			PlayerPrefs.SetInt("Area3_LockLevel_"+(PlayerPrefs.GetInt ("LevelID",0)+1),1);
			PlayerPrefs.SetString("Area3_Rank_"+PlayerPrefs.GetInt ("LevelID"),InputManager.instance.Rank_str);

			if(PlayerPrefs.GetInt("Area3_LockLevel_4",0) == 1){
				PlayerPrefs.SetInt("Area3_Lock_Stone_0",1);
			}
			if(PlayerPrefs.GetInt("Area3_LockLevel_8",0) == 1){
				PlayerPrefs.SetInt("Area3_Lock_Stone_1",1);
			}
			if(PlayerPrefs.GetInt("Area3_LockLevel_12",0) == 1){
				PlayerPrefs.SetInt("Area3_Lock_Stone_2",1);
			}
			if(PlayerPrefs.GetInt("Area3_LockLevel_16",0) == 1){
				PlayerPrefs.SetInt("Area3_Lock_Stone_3",1);
			}
			if(PlayerPrefs.GetInt("Area3_LockLevel_20",0) == 1){
				PlayerPrefs.SetInt("Area3_Lock_Stone_4",1);
				PlayerPrefs.SetInt("Area_No",2);
				PlayerPrefs.SetInt("Area4_LockLevel_0",1);
			}
			local_score = 900;
		}
		
		print("game comoplete  - -- - ? ???");
		
		// Real-time wait, so the panel still appears if the game's time scale has been set to 0.
		yield return new WaitForSecondsRealtime(1.5f);
		InputManager.instance.Count_HeadShot_image.SetActive(false);
		InputManager.instance.Level_Complete_Panel.SetActive(true);
		// Text fields are found by child index under the panel's first child, so reordering the
		// panel's children changes which field gets which value.
		InputManager.instance.Level_Complete_Panel.transform.GetChild(0).GetChild(1).GetComponent<UnityEngine.UI.Text>().text = "Kill  :  "+ InputManager.instance.kill_count;
		InputManager.instance.Level_Complete_Panel.transform.GetChild(0).GetChild(2).GetComponent<UnityEngine.UI.Text>().text = "HeadShot  :  "+ InputManager.instance.HeadShot_count;
		print(" o o o o  - - - - - - >> > >  > "+ (Player.instance.Health_Player - instance.health) );
		print(" o o o o 0 - - - - - - >>>> > >  > "+ Player.instance.DamageHealth );
		InputManager.instance.Level_Complete_Panel.transform.GetChild(0).GetChild(4).GetComponent<UnityEngine.UI.Text>().text = "Damage  :  "+ Player.instance.DamageHealth;
		InputManager.instance.Level_Complete_Panel.transform.GetChild(0).GetChild(5).GetComponent<UnityEngine.UI.Text>().text = "Score  :  "+ FundSystem.instance.fund;

		InputManager.instance.Level_Complete_Panel.transform.GetChild(0).GetChild(6).GetComponent<UnityEngine.UI.Text>().text = "Coin  :  "+ local_score;
		PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins",0) + local_score);

		print("rank modulo - - - >" + (int)InputManager.instance.rank_modulo);
		WeaponBase.instance.crosshair.gameObject.SetActive(false);

		if(InputManager.instance.GamePlay_Howmany_time == 0){
			print("add value in boss----- >  in complete ");
			CustomCalculation.instance.Cal_PlayStage10Time();
		}
		// A rank_modulo of 4 counts as an S rank; the same value also selects the rank sprite
		// below.
		if((int)InputManager.instance.rank_modulo == 4){
			print("S rank call thay che");
			CustomCalculation.instance.Cal_ReachRank_S_Time();
		}
		InputManager.instance.Level_Complete_Panel.transform.GetChild(0).GetChild(9).GetChild(0).GetComponent<UnityEngine.UI.Image>().sprite = InputManager.instance.Rank_Sprite[(int)InputManager.instance.rank_modulo];

		PlayerPrefs.SetInt ("LevelID",PlayerPrefs.GetInt ("LevelID",0)+1);
		// Next loads the level file of CurrentLevelID, so it moves on with LevelID; after an area's
		// last stage the next area starts at its stage 0.
		PlayerPrefs.SetInt ("CurrentLevelID",PlayerPrefs.GetInt ("CurrentLevelID",0)+1);
		// LevelID wraps from 20 back to 0 as an area ends, while CurrentLevelID keeps counting.
		if(PlayerPrefs.GetInt ("LevelID",0) == 20) PlayerPrefs.SetInt ("LevelID",0);
		// LastCurrentLevel only ever rises, and Start uses it to pick boss health.
		if(PlayerPrefs.GetInt ("LastCurrentLevel",0) < PlayerPrefs.GetInt ("CurrentLevelID",0)) PlayerPrefs.SetInt ("LastCurrentLevel",PlayerPrefs.GetInt ("CurrentLevelID",0));
	}
	// Sets the current health to the value requested
	public void SetHealth(float newHealth)
	{
		// There is no clamping and no indicator update; a positive value makes IsDead false again,
		// so ApplyDamage can run its kill handling a second time.
		health = newHealth;
	}
	
	// Tells you if this object is dead or not
	public bool IsDead
	{
		get
		{
			// Follows the referer chain, so a forwarding object counts as dead exactly when the
			// object at the end of the chain does.
			if (referer)
				return referer.IsDead;

			return (health <= 0);
		}
	}
	
	// Disables all the given colliders
	void RemoveColliders(Collider[] colliders)
	{
		// An empty array changes nothing; a null array throws as soon as the loop starts.
		foreach (Collider col in colliders)
			col.enabled = false;
	}
}
