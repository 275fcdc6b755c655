/*
 * A concrete response callback that adds nothing to its base: it completes the given task source
 * with the response, honouring the cancellation token and the accept-errors choice.
 */
using System.Threading;
using System.Threading.Tasks;
using MvvmCross.Plugins.Network.Rest;

namespace Events.Net
{
	internal sealed class MvxResponseCallback<TResponse> : 
		BaseMvxResponseCallback<TResponse> where TResponse : MvxRestResponse, new()
	{
		public MvxResponseCallback(TaskCompletionSource<TResponse> taskSource,
								   CancellationToken cancellationToken,
								   bool acceptErrors)
			: 
				base(taskSource, 
				cancellationToken, 
				acceptErrors)
		{}
	}
}
