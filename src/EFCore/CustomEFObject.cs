namespace EFCore
{
	/// <summary>  The base of the program's stored objects  </summary>
	public abstract class CustomEFObject
	{
		/// <summary>
		/// Long, so keys can go past the range of int.
		/// </summary>
		public long Id { get; set; }
	}
}
