/*
 * Runs one gameplay scene. InitGui stores this object as the static instance, wires the pause
 * button, optionally calls distribToLayer, spawns one random enemy set and one random character,
 * plays the whistle and enables user input. The static Complete reaches the scene through that
 * instance to show the finish popup, record progress and play a result sound. OnDestroy clears the
 * instance, so Complete depends on a live Game.
 */
using UnityEngine;

public class Game : MScene {

	GameObject pauseInstance;

	static Game instance;

	public GameObject pause;
	public GameObject finish;

	public GameObject[] enemySetPrefabs;
	public GameObject[] chars; 
	public Transform charPosition;

	public bool sortByLayer=true;

	protected override void InitGui()
	{
		// Assigned first so the static Complete can reach this scene.
		instance=this;

		base.InitGui();

		getButton("PauseBtn").onDown=delegate (MButton a) {
			getSound("DownSnd").play();		
		};
		getButton("PauseBtn").onClick=delegate (MButton a) {
			getSound("UpSnd").play();		
			showPause();
		};

		if(sortByLayer)
		{
			distribToLayer();	
		}

		initEnemy ();
		initChars ();

		GameObject.Find("whistle").audio.Play();

		UserInputScript.isValid=true;
	}

	void initEnemy()
	{
		// Integer Random.Range excludes its upper bound, so the index runs from 0 to Length-1; the
		// prefab array must not be empty.
		Instantiate(enemySetPrefabs[Random.Range(0,enemySetPrefabs.Length)]);
	}

	void initChars()
	{
		Instantiate(chars[Random.Range(0,chars.Length)],charPosition.position,Quaternion.identity);
	}
	void showPause()
	{
		// Keeps a second pause popup from stacking on an open one.
		if(MPause.shown) return;

		// The reference is kept so OnBackClick can destroy this popup later.
		pauseInstance=Instantiate(pause,transform.position+new Vector3(0,0,10),Quaternion.identity) as GameObject;
	}

	void showFinish(string text)
	{
		var p=Instantiate(finish,transform.position+new Vector3(0,0,10),Quaternion.identity) as GameObject;

		var f=p.GetComponent<MFinish>();

		f.label.text=text;
	}
	

	public static void Complete(bool complete,int stars)
	{
		// Looks up the label text by the key "Win!" or "Lose!".
		instance.showFinish(MyLoc.GetString(complete?"Win!":"Lose!"));
		if(complete)
		{
			// Stars go to the level just played before currentLevel is advanced. Finishing level 3
			// raises maxLevels and levels to at least 4 (a replay never lowers them) and sets
			// currentLevel to 4.
			MApplication.instance.profile.setStars(MApplication.instance.currentLevel,stars);
			MApplication.instance.profile.maxLevels=Mathf.Max(MApplication.instance.profile.maxLevels,MApplication.instance.currentLevel+1);
			MApplication.instance.profile.levels=Mathf.Max(MApplication.instance.profile.levels,MApplication.instance.currentLevel+1);
			MApplication.instance.currentLevel++;
			GameObject.Find("win").audio.Play();

		}
		else
		{
			GameObject.Find("loose").audio.Play();
		}
	}

	protected override void OnBackClick ()
	{
		base.OnBackClick ();

		// While the finish popup exists, back presses neither open nor close the pause popup.
		if(MFinish.Finished) return;

		if(MPause.shown)
		{
			Destroy(pauseInstance);
		}else
		{
			showPause();
		}
	}

	public void OnDestroy(){
		instance = null;
	}
	
}
