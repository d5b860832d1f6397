using UnityEngine;

/// <summary>
/// A value from 0 to 1 shown by a knob along a horizontal track of the given length, centred on the
/// slider.
/// </summary>
public class MSlider : MonoBehaviour {

	public Transform knob;
	public float length=2f;

	public System.Action<MSlider> onUpdate;

	float _value;

	public float value
	{
		get{return _value;}
		set
		{
			_value=value;
			Vector3 p=knob.position;
			p.x=transform.position.x+(value-0.5f)*length;
			knob.position=p;
		}
	}

	void OnMouseDrag()
	{
		Vector3 v=Camera.main.ScreenToWorldPoint(Input.mousePosition);
		// The pointer's place on the track, clamped to its ends.
		value=Mathf.Clamp((v.x-transform.position.x)/length+0.5f,0f,1f);
		if(onUpdate!=null) onUpdate(this);
	}
}
