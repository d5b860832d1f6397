using UnityEngine;

public class MButton : MonoBehaviour {

	public System.Action<MButton> onDown;
	public System.Action<MButton> onClick;

	/// <summary>
	/// The alpha of the button's sprite colour.
	/// </summary>
	public float alpha
	{
		set
		{
			SpriteRenderer sp=GetComponent<SpriteRenderer>();
			Color c=sp.color;
			c.a=value;
			sp.color=c;
		}
	}

	void OnMouseDown()
	{
		if(onDown!=null) onDown(this);
	}

	void OnMouseUpAsButton()
	{
		if(onClick!=null) onClick(this);
	}
}
