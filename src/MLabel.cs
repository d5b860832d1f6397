using UnityEngine;

public class MLabel : MonoBehaviour {

	public string text
	{
		set{GetComponent<TextMesh>().text=value;}
	}
}
