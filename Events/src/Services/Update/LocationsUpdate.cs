/*
 * Update that deserializes a JSON array of map points and, when applied, merges them into the
 * given session through a merger obtained from the container.
 */
using System;
using System.Collections.Generic;
using Events.DAL.Merger;
using Events.DAL.Repository;
using Events.Domain.Entities;
using Events.Logging;
using Events.Utils;
using MvvmCross.Platform;
using Newtonsoft.Json;

namespace Events.Services.Update
{
	/// <summary>
	/// Update read from Places.json.
	/// </summary>
	[Update("Places.json")]
	internal sealed class LocationsUpdate : IUpdate
	{
        private const string LTAG = "LocationsUpdate";

		private readonly IList<MapPointEntity> _content;

		private LocationsUpdate(IList<MapPointEntity> content)
		{
			_content = content;
		}

		[UpdateFromTxtFactoryMethod]
		public static LocationsUpdate FromJsonString(string json)
		{
		    // Deserializing the JSON literal null yields a null list, which CanUpdate then reports
		    // as false.
		    return new LocationsUpdate(JsonConvert.DeserializeObject<List<MapPointEntity>>(json));
		}

		public void Apply(IUnitOfWork session)
		{
		    // The merger factory is resolved when the update is applied, not when it is parsed.
		    IMergerFactory factory = Mvx.Resolve<IMergerFactory>();
			IMerger<MapPointEntity, long> merger = factory.NewMerger<MapPointEntity>();
			merger.Merge(session, _content);
		}

		public bool CanUpdate
		{
			get { return _content != null; }
		}

	    public ResourceLoader GetResourceLoader(ConferenceContext context, Uri baseUpdateUri)
	    {
	        return null;
	    }


	}
}
