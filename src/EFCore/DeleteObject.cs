using System.Collections;

namespace EFCore
{
	/// <summary>  An object taken out of a list  </summary>
	public class DeleteObject : DataModification
	{
		/// <summary>  The list the object was taken out of  </summary>
		private IList list;
		/// <summary>  The index it had there  </summary>
		private int index;

		public DeleteObject(object aObject, IList aList, int aIndex)
		{
			Object = aObject;
			list = aList;
			index = aIndex;
		}

		/// <summary>  The deleted object  </summary>
		public object Object { get; private set; }

		public override void Undo()
		{
			list.Insert(index, Object);
		}
	}
}
