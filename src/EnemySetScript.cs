/*
 * Spawns one copy of a randomly chosen skin prefab at every listed position. The index is drawn
 * once, so all copies share the same skin.
 */
using UnityEngine;

public class EnemySetScript : MonoBehaviour
{
	public GameObject[] skins;
	public Transform[] positions;

	public void Start()
	{
		loadSkins();
	}

	private void loadSkins()
	{
		int rand = UnityEngine.Random.Range(0, skins.Length);
		foreach(Transform one in positions)
		{
			Instantiate(skins[rand], one.position, Quaternion.identity);
		}
	}
}
