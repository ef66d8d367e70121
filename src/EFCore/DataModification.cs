namespace EFCore
{
	/// <summary>  One change of the data, that can be undone  </summary>
	public abstract class DataModification
	{
		/// <summary>  The handler that was current when the change was made  </summary>
		public IUIHandler UIHandler { get; set; }

		public abstract void Undo();
	}
}
