namespace EFCore
{
	/// <summary>  Takes the user back to the place of a modification after it is undone  </summary>
	public interface IUIHandler
	{
		void Goto(DataModification aModification);
	}
}
