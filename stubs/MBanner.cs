// Stand-in for the ad banner (ads are not rebuilt): it shows no ad, and only reserves the standard
// 50-pixel banner strip that MApplication cuts from the view area.
public static class MBanner
{
	public static int height = 50;

	public static void resize()
	{
	}
}
