// Stand-in for MvvmCross 4's recycler item templates (MvvmCross.Droid.Support.V7.RecyclerView.ItemTemplates): which
// layout shows which item.
namespace MvvmCross.Droid.Support.V7.RecyclerView.ItemTemplates
{
	public interface IMvxTemplateSelector
	{
		int GetItemViewType(object forItemObject);
		int GetItemLayoutId(int fromViewType);
	}

	/// <summary>
	/// One layout for every item.
	/// </summary>
	public class MvxDefaultTemplateSelector : IMvxTemplateSelector
	{
		public MvxDefaultTemplateSelector(int itemTemplateId)
		{
			ItemTemplateId = itemTemplateId;
		}

		public int ItemTemplateId { get; set; }

		public int GetItemViewType(object forItemObject)
		{
			return 0;
		}

		public int GetItemLayoutId(int fromViewType)
		{
			return ItemTemplateId;
		}
	}
}
