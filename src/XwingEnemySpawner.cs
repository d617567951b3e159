/*
 * Keeps up to enemyCount objects carrying Tag alive, spawning one at most every timeSpawn seconds
 * until GameUI.victory is set. With GameManager.donotGenerate it spawns only EnemySlave, and only
 * for the slave target type. Otherwise it spawns the EnemyNormal prefab that Enemy_Select picks,
 * and each frame it finds the nearest Base or BigShip; when one is within 1000 units, spawns go to
 * that position shifted 350 down or up, flipping every frame.
 */
using UnityEngine;
public class XwingEnemySpawner : MonoBehaviour
{
	public float timeSpawn = 3;
	public int enemyCount = 10;
	public string Tag = "Enemy";
	public string Type = "Enemy";
	public GameObject[] EnemyNormal;   
 	public GameObject EnemySlave;      
	public int radius = 10;
	private float timetemp;
	private int indexSpawn;
	private GameObject[] enemyPrefabs;
	public bool close_to_bigship;
	private Vector3 ship_position;
	private bool updown = true;
	void Start()
    {
		// enemyPrefabs must be set before Enemy_Select, which reads its length.
		enemyPrefabs = EnemyNormal;
		Enemy_Select();
        	timetemp = Time.time;
	}
	void Update()
    {
	if(GameUI.victory){
            return;
        }

    	if (GameManager.donotGenerate)
    	{
    		if (GameManager.target_type == GameManager.TARGET_SLAVE)
			{
				    // FindGameObjectsWithTag counts every live object with Tag in the scene, not
				    // only those this spawner made.
				    GameObject[] go = GameObject.FindGameObjectsWithTag (Tag);
					if (go.Length < enemyCount)
					{
						if (Time.time > timetemp + timeSpawn)
						{
						    timetemp = Time.time;
						    GameObject newObject = Instantiate(EnemySlave,
							  transform.position + new Vector3(Random.Range(-radius,radius), Random.Range(-radius,radius), Random.Range(-radius,radius)), Quaternion.identity);
						    newObject.tag = Tag;
						    Enemy_Select();
						}
					}
			
			}
    	}
    	else
    	{
    		GameObject[] go = GameObject.FindGameObjectsWithTag (Tag);
			if (go.Length < enemyCount)
			{
				if (Time.time > timetemp + timeSpawn)
				{
				    timetemp = Time.time;
				    GameObject newObject;
					if(close_to_bigship){
					    // Uses the position found on the previous frame, since the nearest-ship
					    // search runs after spawning.
					    newObject = Instantiate(enemyPrefabs[indexSpawn],ship_position, Quaternion.identity);

					}else{

						if(GameManager.inTheDeathStar){
							// Integer Random.Range excludes its maximum, so the spawn is 100 to
							// 149 units above this spawner, with x from -5 to 4.
							newObject = Instantiate(enemyPrefabs[indexSpawn],
							transform.position + new Vector3(Random.Range(-5,5),Random.Range(100,150), Random.Range(-radius,radius)), Quaternion.identity);
						}else{
							newObject = Instantiate(enemyPrefabs[indexSpawn],
							transform.position + new Vector3(Random.Range(-radius,radius), Random.Range(-radius,radius), Random.Range(-radius,radius)), Quaternion.identity);

						}

					}
				    newObject.tag = Tag;
				    Enemy_Select();


				}
			}

			// t starts high so any found ship replaces it; BigShips are compared against the
			// nearest Base, so the overall nearest wins.
			float t = 900000f;
			GameObject[] bs = GameObject.FindGameObjectsWithTag("Base");
			if(bs.Length>0){
				float[] distance = new float[bs.Length];
				for (int i=0; i<bs.Length; i++){
					distance[i] = Vector3.Distance (gameObject.transform.position, bs[i].transform.position);
					if(distance[i] < t)
					{
						t = distance[i];
 						ship_position = bs[i].transform.position;

					}
				}
			}

			GameObject[] bship = GameObject.FindGameObjectsWithTag("BigShip");
			if(bship.Length>0){
					float[] distance = new float[bship.Length];
					for (int i=0; i<bship.Length; i++){
						distance[i] = Vector3.Distance (gameObject.transform.position, bship[i].transform.position);
						if(distance[i] < t)
						{
							t = distance[i];
	 						ship_position = bship[i].transform.position;

						}
					}

			}


		  	if(t<1000f){
		  		if(updown)
		  		{
		  			updown = false;

		  			ship_position.y = ship_position.y-350;

		  		}else{
		  			updown = true;
		  			ship_position.y = ship_position.y+350;
		  		}
		  		
  				close_to_bigship = true;
		  	}else{
		  		close_to_bigship = false;
		  	}

    	}
	}

	/// <summary>
	/// Level 1 always picks 0 and enemy_type 2 picks 2; levels up to 31 pick 0 or 1, and higher
	/// levels pick from 1 up, reaching the last prefab only at maxlevel or beyond; with five
	/// prefabs below maxlevel the range is 1 to 3.
	/// </summary>
	void Enemy_Select(){
		if(MenuStart.game_lv == 1){
			indexSpawn = 0;
		}else{
				 if(GameManager.enemy_type == 2){
					indexSpawn = 2;
				}else{
					if(MenuStart.game_lv <= 31){
						indexSpawn = Random.Range(0,2);
					}else{
						if(MenuStart.game_lv >= MenuStart.maxlevel){
							indexSpawn = Random.Range(1, enemyPrefabs.Length);
						}else{
							indexSpawn = Random.Range(1, enemyPrefabs.Length-1);
						}
						
					}
				}
				
		}

	}

}
