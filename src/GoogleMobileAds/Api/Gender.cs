namespace GoogleMobileAds.Api
{
	/// <summary>
	/// Request targeting gender constants.
	/// </summary>
	public enum Gender
	{
		/// <summary>
		/// Unknown is the default value of this enum.
		/// </summary>
		Unknown,
		Male,
		Female
	}
}
