// Stand-in for MvvmCross 4's helpers over untyped sequences (MvvmCross.Binding.ExtensionMethods), as item sources are.
using System.Collections;

namespace MvvmCross.Binding.ExtensionMethods
{
	public static class MvxEnumerableExtensions
	{
		public static int Count(this IEnumerable items)
		{
			if (items == null)
				return 0;
			var collection = items as ICollection;
			if (collection != null)
				return collection.Count;
			var count = 0;
			foreach (var item in items)
				count++;
			return count;
		}

		public static object ElementAt(this IEnumerable items, int position)
		{
			var list = items as IList;
			if (list != null)
				return position >= 0 && position < list.Count ? list[position] : null;
			var index = 0;
			foreach (var item in items)
			{
				if (index++ == position)
					return item;
			}
			return null;
		}

		/// <summary>
		/// The position of the item, or -1.
		/// </summary>
		public static int GetPosition(this IEnumerable items, object item)
		{
			var list = items as IList;
			if (list != null)
				return list.IndexOf(item);
			var index = 0;
			foreach (var candidate in items)
			{
				if (Equals(candidate, item))
					return index;
				index++;
			}
			return -1;
		}
	}
}
