namespace MiroVex.UI.Layouts.Models
{
	/// <summary>
	/// Static class that provides the single user profile instance.
	/// </summary>
	public static class UserProfileManager
	{
		/// <summary>
		/// Created lazily on first request. The same instance is returned every time after that.
		/// </summary>
		private static UserProfile userProfile;

		public static UserProfile getUserProfile()
		{
			if (userProfile == null)
			{
				userProfile = new UserProfile();
			}
			return userProfile;
		}
    }
}
