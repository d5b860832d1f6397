/*
 * Implements the end-of-level popup. InitGui pauses the application and wires Menu, Resume and
 * Replay buttons, which load the Menu, Levels and Game scenes. Only Resume clears the pause flag
 * before loading. The popup's parts are moved onto the "popup" sorting layer, and the static
 * Finished flag is set so that Game ignores back presses. OnDestroy clears both the pause flag and
 * Finished.
 */
using UnityEngine;

public class MFinish : MPopup {
	public MLabel label;

	public MButton menuBtn;
	public MButton resumeBtn;
	public MButton replayBtn;

	public static bool Finished=false;

	protected override void InitGui()
	{
		base.InitGui();

		MApplication.instance.pause=true;

		menuBtn.onDown=delegate (MButton a) {
			getSound("DownSnd").play();		
		};
		menuBtn.onClick=delegate (MButton a) {
			getSound("UpSnd").play();		
			Application.LoadLevel("Menu");
		};

		resumeBtn.onDown=delegate (MButton a) {
			getSound("DownSnd").play();		
		};
		resumeBtn.onClick=delegate (MButton a) {
			getSound("UpSnd").play();		
			MApplication.instance.pause=false;
			Application.LoadLevel("Levels");
		};

		replayBtn.onDown=delegate (MButton a) {
			getSound("DownSnd").play();		
		};
		replayBtn.onClick=delegate (MButton a) {
			getSound("UpSnd").play();		
			Application.LoadLevel("Game");
		};

		back.renderer.sortingLayerName="popup";
		label.renderer.sortingLayerName=back.renderer.sortingLayerName;
		// One order above the background, so the label draws on top of it.
		label.renderer.sortingOrder=back.renderer.sortingOrder+1;

		menuBtn.renderer.sortingLayerName="popup";
		resumeBtn.renderer.sortingLayerName="popup";
		replayBtn.renderer.sortingLayerName="popup";

		// The collider is sized to the whole world view area, not to the popup art.
		GetComponent<BoxCollider2D>().size=new Vector2(MApplication.instance.worldViewArea.width,MApplication.instance.worldViewArea.height);

		Finished=true;
	}

	void OnDestroy()
	{
		MApplication.instance.pause=false;
		Finished=false;
	}
}
