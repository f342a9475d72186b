/*
 * Spawns enemies onto child paths on a timer, tracks the live ones and cleans up those that are
 * hit. Start gathers iTweenPath components under the "Paths" child and makes a timer from the
 * object tagged "Timer". Update runs a spawn round whenever the timer toggles and a player has
 * been set, then removes hit enemies every frame. Pause, Resume and ClearArea forward to every
 * tracked enemy.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Area : MonoBehaviour {

	public enum AreaType
	{
		EnemyWithGUN,
		EnemyWithBazzuka
	}
	public AreaType areaType;
	FPS player;
	iTweenPath[] paths;	
	Transform enemyGameObject;
	Transform pathGameObject;
 	GameObject prefab_timer;
	ArrayList enemyArray;
	public GameObject enemy_prefab;
	public GameObject previous_enemy_prefab;
	public int maxEnemyCount=1;

	public int maxEnemy_at_a_Time=1;

	int random;
	float time;
	
	//Conditions varibale to start generate enemies
	//Timer
	public float timerValueMin=5.0f;
	public float timerValueMax=10.0f;
	private Timer enemyGenerationTimer;
	/// <summary>
	/// Holds the path indices used in the current spawn round, so one round never puts two enemies
	/// on the same path; it is cleared at the start of each round.
	/// </summary>
	private ArrayList busyPathArray;
	// Use this for initialization
	void Start () {
		pathGameObject=transform.FindChild("Paths");
		enemyGameObject=transform.FindChild("EnemyObject");
		enemyArray=new ArrayList();
		busyPathArray=new ArrayList();
		prefab_timer = GameObject.FindGameObjectWithTag("Timer");
		int childNavPaths=pathGameObject.childCount;
		paths=new iTweenPath[childNavPaths];
		for(int i=0;i<childNavPaths;i++)
		{
			iTweenPath nav=pathGameObject.GetChild(i).GetComponent <iTweenPath>();
			paths[i]=nav;			
		}
		// CreateTimer needs prefab_timer, which is set above, so this order matters; the first
		// round fires after 2.
		enemyGenerationTimer=CreateTimer(2);
		enemyGenerationTimer.StartTimer();
	}

	public void SetPlayer(FPS p)
	{
		player=p;
	}

	public void ClearArea()
	{
		// Walks backward because Remove shrinks the list while looping.
		for(int i=enemyArray.Count-1;i>=0;i--)
		{
			GameObject go=(GameObject)enemyArray[i];
			Enemy enemy=go.GetComponent<Enemy>();
			enemy.HitMe();
			enemyArray.Remove(go);
			Destroy(go,4.0f);
		}
	}
	
	public void Pause()
	{
		enemyGenerationTimer.pause();
		for(int i=0;i<enemyArray.Count;i++)
		{
			GameObject go=(GameObject)enemyArray[i];
			Enemy enemy=go.GetComponent<Enemy>();
			enemy.Pause();
		}
	}
	
	public void Resume()
	{
		enemyGenerationTimer.resume();
		for(int i=0;i<enemyArray.Count;i++)
		{
			GameObject go=(GameObject)enemyArray[i];
			Enemy enemy=go.GetComponent<Enemy>();
			enemy.Resume();
		}
	}
		
	// Update is called once per frame
	void Update () {
		if(!GameConstants.isGameOver)
		{	
			if(enemyGenerationTimer.Toggle() && player!=null)
			{
				busyPathArray.Clear();
				// A draw that hits a busy path is skipped, not retried, so a round can spawn fewer
				// than maxEnemy_at_a_Time. With 3 paths and a limit of 2, drawing path 1 twice
				// spawns only one enemy.
				for(int i=0;i<maxEnemy_at_a_Time && enemyArray.Count<maxEnemyCount;i++)
				{
					random=Random.Range(0,paths.Length);
					if(!busyPathArray.Contains(random))
					{
						GameObject go=(GameObject)Instantiate(enemy_prefab,enemy_prefab.transform.position,Quaternion.identity);
						Enemy enemy=go.GetComponent<Enemy>();
						enemy.SetArea(transform.GetComponent<Area>());
						enemy.SetType(areaType);
						enemy.SetPathPoints(iTweenPath.GetPath(paths[random].name));
						enemy.SetPathNo(random);
						enemyArray.Add(go);	
						busyPathArray.Add(enemy.GetPathNo());
					}
				}
				// After the first round, each later interval is random between timerValueMin and
				// timerValueMax.
				enemyGenerationTimer.SetTimeDuration(Random.Range(timerValueMin,timerValueMax));
			}

			for(int i=enemyArray.Count-1;i>=0;i--)
			{
				GameObject go=(GameObject)enemyArray[i];
				Enemy enemy=go.GetComponent<Enemy>();
				if(enemy.isHit)
				{
					busyPathArray.Remove(enemy.GetPathNo());
					enemyArray.Remove(go);
					// Head hits stay in the scene longer (6 seconds) than other hits (2 seconds)
					// before they are destroyed.
					if(enemy.isHitInHead)
					{
						Destroy(go,6.0f);
					}
					else{
						Destroy(go,2.0f);
					}
				}
			}
		}
	}

	private Timer CreateTimer(int delay_)
	{
		GameObject timer = (GameObject)Instantiate(prefab_timer, Vector3.zero, Quaternion.identity);
		Timer t = (Timer)timer.GetComponent("Timer");
		t.SetTimeDuration(delay_);
		return t;
	}
}
