namespace Welrinor
{
	/// <summary>
	/// The store flavour of this build. An Underground build is also an Amazon build.
	/// </summary>
	public static class WelrinorLibSetting
	{
		public enum Store
		{
			Google,
			Amazon,
			AmazonUnderground
		}

		public static Store store = Store.Google;

		public static bool IsAmazon()
		{
			return store == Store.Amazon || store == Store.AmazonUnderground;
		}

		public static bool IsAmazonUnderground()
		{
			return store == Store.AmazonUnderground;
		}
	}
}
