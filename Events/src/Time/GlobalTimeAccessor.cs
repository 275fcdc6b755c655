using Events.Logging;
using MvvmCross.Plugins.Network.Rest;
using System;
using System.Threading.Tasks;

namespace Events.Time
{
	public sealed class GlobalTimeAccessor
	{
		/// <summary>
		/// A device clock more than 10 minutes off server time in either direction counts as
		/// possibly wrong.
		/// </summary>
		private const float AllowedOffsetMinutes = 10;
		private readonly IMvxJsonRestClient _restClient;
		private readonly ILogger _logger;

		public GlobalTimeAccessor(IMvxJsonRestClient restClient)
		{
			_restClient = restClient;
			_logger = LoggerFactory.Create<GlobalTimeAccessor>();
		}

		/// <summary>
		/// Checks the time is possibly incorrect.
        /// </summary>
        /// <returns>
        /// The time is possibly incorrect async.
        /// </returns>
		public async Task<bool> CheckTimeIsPossiblyIncorrectAsync()
		{
			try
			{
				var serverTime = await new TimeApi(_restClient).NowAsync().ConfigureAwait(false);
				// Subtracts server time from the device's UTC clock, so the server value must be UTC
				// too for the comparison to hold.
				var timeDifference = Utils.EVDateTime.UtcNow - serverTime;

                return Math.Abs(timeDifference.TotalMinutes) > AllowedOffsetMinutes;
            }
            catch (Exception ex)
            {
				// Any failure, including no network, is logged and treated as the clock being
				// fine, so false does not mean it was checked.
				_logger.Warning("Time sync failed with error: {0}", ex.Message);
	           	_logger.Debug(ex.ToString());
            }

			return false;
		}
    }
}
