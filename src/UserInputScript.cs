using System.Linq;
using UnityEngine;
using System.Xml.Serialization;

public class UserInputScript : MonoBehaviour {

	public static bool isValid=true;
	public MSlider slider;
	public Transform arrowCenter;

	private Vector3 startPos;
	private Vector3 endPos;

	private float currentAngle;

	public float maxDistance=3f;

	public void OnMouseDown(){
		if(!isValid)return;
		Vector3 v = Input.mousePosition;
		// ScreenToWorldPoint needs a depth; z is the distance from the camera to the plane the
		// drag is measured on.
		v.z = 10.0f;
		startPos =  Camera.main.ScreenToWorldPoint(v);
		CharacterController.Instance.Pitch();
		foreach(SpriteRenderer sp in slider.GetComponentsInChildren<SpriteRenderer>()){
			sp.enabled=true;
		}
	}

	public void OnMouseDrag(){

		Vector3 v = Input.mousePosition;
		v.z = 10.0f;
		endPos =  Camera.main.ScreenToWorldPoint(v);
		float distance=Vector3.Distance(startPos,endPos);
		// Power is the drag length over maxDistance, capped at 1: a 1.5 drag with maxDistance 3
		// gives 0.5.
		slider.value=Mathf.Min(distance/maxDistance,1f);

		float angle = Mathf.Atan2(startPos.x - endPos.x, startPos.y - endPos.y);
		// Arrow points opposite the drag; currentAngle is kept for OnMouseUp.
		arrowCenter.rotation = Quaternion.AngleAxis(currentAngle=-angle*180 / Mathf.PI + 90, Vector3.forward);
	}

	public void OnMouseUp(){
		// Acts only for a press that served: not while input is closed, nor once the ball has
		// landed and the character re-prepared.
		if(!isValid || !CharacterController.Instance.isPitched)return;


		// A 45° arrow gives (90-45)*3 = 135; the result always falls in 0..270.
		float angle=Mathf.Clamp(90-currentAngle,0f,90f)*3;
		CharacterController.Instance.SetForce(new Vector2(angle,slider.value*800f));
		foreach(SpriteRenderer sp in slider.GetComponentsInChildren<SpriteRenderer>()){
			sp.enabled=false;
		}
		
		// Blocks new throws until ResetBall sets it true again.
		isValid=false;



	}
}
