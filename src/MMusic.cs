/*
 * Keeps one audio player per object name alive across scenes in a shared table, and offers static
 * calls to stop one or all players and to set one volume for every player.
 */
using UnityEngine;
using System.Collections;
 public class MMusic : MonoBehaviour
{
	public static Hashtable musics;

	public static MMusic Main;

	void Awake() {
		if (musics == null) {
			musics=new Hashtable();
		}

		audio.volume=_volume;

		if(!musics.ContainsKey(name)){
			if(name.Equals("Music"))Main=this;
			musics.Add(name, this);
			// The registered player survives scene loads; a same-named copy in a later scene falls
			// to the else branch and removes itself.
			DontDestroyOnLoad(this);
		}
		else {
			audio.Stop();
			Destroy(gameObject);
		}
	}

	public void play(){
		audio.Play();
	}

	public static void stop(string name){

		foreach (MMusic ms in musics.Values) {
			if(ms.gameObject.name==name){
				ms.audio.Stop();break;
			}
		}
	}

	public static void stopAll(){
		foreach (MMusic ms in musics.Values) {
			ms.audio.Stop();
		}
	}

	static float _volume;
	public static float volume{
		get{
			return _volume;
		}
		set {
			_volume=value;
			if(musics!=null){
				foreach(MMusic ms in musics.Values){
					ms.audio.volume=_volume;
				}
			}
		}
	}
}
