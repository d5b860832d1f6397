/*
 * Screen mask singleton driven by animator flags. Fade plays the fade, then holds black after a
 * second. Show plays the reveal and clears its flag after a second. Each call clears the other
 * flags first, so only one state is requested at a time.
 */
using UnityEngine;

public class MaskScript : MonoBehaviour 
{
	private static MaskScript _instance;

	public static MaskScript Instance
	{
		get{return _instance;}
	}

	public Animator animator;

	public void Awake()
	{
		_instance = this;
	}
	
	public void Fade()
	{
		animator.SetBool("Black", false);
		animator.SetBool("Show", false);
		animator.SetBool("Fade", true);
		Invoke("black", 1f);
	}

	public void Show()
	{
		animator.SetBool("Black", false);
		animator.SetBool("Fade", false);
		animator.SetBool("Show", true);

		Invoke("showed", 1f);
	}

	private void black()
	{
		animator.SetBool("Fade", false);
		animator.SetBool("Black", true);
	}

	private void showed()
	{
		animator.SetBool("Show", false);
	}

	public void OnDestroy()
	{
		_instance = null;
	}
}
