using System.Collections.ObjectModel;

namespace EFCore
{
	public class ModificationsStack
	{
		/// <summary>  The modifications, newest first  </summary>
		public ObservableCollection<DataModification> Modifications { get; } = new ObservableCollection<DataModification>();

		/// <summary>  Undoes the newest modifications and takes the user to each one's place  </summary>
		/// <param name="aCount">How many</param>
		public void Undo(int aCount)
		{
			for (var i = 0; i < aCount; i++)
			{
				var lModification = Modifications[0];
				Modifications.RemoveAt(0);
				lModification.Undo();
				lModification.UIHandler?.Goto(lModification);
			}
		}
	}
}
