/// <summary>
/// Pause popup. While it exists the app is paused and shown is true, and OnDestroy clears both.
/// </summary>
public class MPause : MPopup {

	public static bool shown=false;

	protected override void InitGui()
	{
		base.InitGui();

		MApplication.instance.pause=true;
		shown=true;
	}

	void OnDestroy()
	{
		MApplication.instance.pause=false;
		shown=false;
	}
}
