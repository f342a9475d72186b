namespace GoogleMobileAds.Api
{
	/// <summary>
	/// An enumerator used to specify the gender.
	/// </summary>
	public enum Gender
	{
		/// <summary>
		/// The gender is unknown.
		/// </summary>
		Unknown,

		/// <summary>
		/// The gender is male.
		/// </summary>
		Male,

		/// <summary>
		/// The gender is female.
		/// </summary>
		Female
	}
}
