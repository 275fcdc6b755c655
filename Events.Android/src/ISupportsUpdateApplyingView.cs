namespace Events.Android
{
	/// <summary>
	/// Marks a fragment that applies content updates while shown; it gets an
	/// UpdateServiceFragmentViewAdapter.
	/// </summary>
	public interface ISupportsUpdateApplyingView
	{
	}
}
