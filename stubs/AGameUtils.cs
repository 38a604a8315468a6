// Stand-in for the rating link: no store and no network. It records that the rating page was opened.
public static class AGameUtils {

	public static bool rateUsOpened;

	public static void rateUsLink()
	{
		rateUsOpened = true;
	}
}
