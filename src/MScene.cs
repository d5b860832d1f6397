using UnityEngine;

/// <summary>
/// Base of a scene's controller: Start builds the GUI, and the Back key (the phone's back button)
/// reaches OnBackClick.
/// </summary>
public class MScene : MonoBehaviour {

	public void Start()
	{
		InitGui();
	}

	public void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
			OnBackClick();
	}

	protected virtual void InitGui()
	{
	}

	protected virtual void OnBackClick()
	{
	}

	protected MButton getButton(string name)
	{
		return GameObject.Find(name).GetComponent<MButton>();
	}

	protected MSound getSound(string name)
	{
		return GameObject.Find(name).GetComponent<MSound>();
	}

	protected MSlider getSlider(string name)
	{
		return GameObject.Find(name).GetComponent<MSlider>();
	}

	/// <summary>
	/// Sorting orders follow depth, so nearer sprites (smaller z) draw on top.
	/// </summary>
	protected void distribToLayer()
	{
		foreach(SpriteRenderer sp in GetComponentsInChildren<SpriteRenderer>())
			sp.sortingOrder=(int)(-sp.transform.position.z*100);
	}
}
