/*
 * Binds the sound and music controls to MSound.volume, MMusic.volume and the stored profile
 * volumes. Each button toggles its channel between 0 and 1. Each slider writes its value straight
 * through. A muted channel shows its button at half alpha. The button path also moves the matching
 * slider, so the two controls stay in step.
 */
using UnityEngine;

public class Settings : MScene {

	protected override void InitGui()
	{
		base.InitGui();

		MButton sbtn=getButton("SoundBtn");
		MButton mbtn=getButton("MusicBtn");

		MSlider mslider=getSlider("MusicSlider");
		MSlider sslider=getSlider("SoundSlider");

		// Initial state comes from the current volumes. For example, a sound volume of 0 gives the
		// sound button 0.5 alpha.
		sbtn.alpha=MSound.volume==0?0.5f:1;
		mbtn.alpha=MMusic.volume==0?0.5f:1;

		mslider.value=MMusic.volume;
		sslider.value=MSound.volume;

		sbtn.onClick=delegate (MButton a) {
			// Only an exact 0 turns into 1. Any other level, such as 0.3 set with the slider,
			// becomes 0, and the earlier level is not restored later.
			float v=(MSound.volume==0)?1:0;
			MApplication.instance.profile.soundVolume=v;
			MSound.volume=v;
			sbtn.alpha=MSound.volume==0?0.5f:1;
			sslider.value=MSound.volume;
			getSound("UpSnd").play();
		};
		sbtn.onDown=delegate (MButton a) {
			getSound("DownSnd").play();		
		};

		mbtn.onClick=delegate (MButton a) {
			float v=(MMusic.volume==0)?1:0;
			MApplication.instance.profile.musicVolume=v;
			MMusic.volume=v;
			mbtn.alpha=MMusic.volume==0?0.5f:1;
			mslider.value=MMusic.volume;
			getSound("UpSnd").play();
		};
		mbtn.onDown=delegate (MButton a) {
			getSound("DownSnd").play();		
		};

		getButton("BackBtn").onClick=delegate (MButton a) {
			getSound("UpSnd").play();
			Application.LoadLevel("Menu");
		};
		getButton("BackBtn").onDown=delegate (MButton a) {
			getSound("DownSnd").play();
		};



		// Dragging a slider to 0 mutes its channel the same way as the button, dimming the button.
		mslider.onUpdate=delegate(MSlider a) {
			float v=mslider.value;
			MApplication.instance.profile.musicVolume=v;
			MMusic.volume=v;
			mbtn.alpha=MMusic.volume==0?0.5f:1;
		};
		sslider.onUpdate=delegate(MSlider a) {
			float v=sslider.value;
			MApplication.instance.profile.soundVolume=v;
			MSound.volume=v;
			sbtn.alpha=MSound.volume==0?0.5f:1;
		};

		// Runs after all handlers are wired and, unlike in Game, without a flag.
		distribToLayer();

	}

	protected override void OnBackClick ()
	{
		base.OnBackClick ();

		// Leaves for the Menu scene like BackBtn, but without its click sound.
		Application.LoadLevel("Menu");
	}
}
