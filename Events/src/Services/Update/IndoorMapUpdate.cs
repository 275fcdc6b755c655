/*
 * Carries the indoor map entities parsed from "IndoorMap.json". The factory method deserializes
 * the JSON list, Apply merges it into storage through a merger for IndoorMapEntity, and
 * GetResourceLoader queues each entity's image for download. CanUpdate reports whether parsing
 * produced a list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Events.DAL;

using Events.DAL.Accessors.Interface;
using Events.DAL.Repository;
using Events.Domain.Entities;
using Events.Logging;

using Newtonsoft.Json;
using Events.DAL.Merger;
using MvvmCross.Platform;
using Events.Utils;
using MvvmCross.Plugins.File;

namespace Events.Services.Update
{
	[Update("IndoorMap.json", false)]
	sealed internal class IndoorMapUpdate : IUpdate
	{
		const string LTAG = "IndoorMapUpdate";
		private readonly IList<IndoorMapEntity> _content;
	
		/// <summary>
		/// Private, so instances come only from FromJsonString.
		/// </summary>
		IndoorMapUpdate(IList<IndoorMapEntity> content)
		{
			_content = content;
		}


		[UpdateFromTxtFactoryMethod]
		public static IndoorMapUpdate FromJsonString(string json)
		{

			// A JSON "null" deserializes to null content; such an update reports that it
			// cannot be applied.
			var content = JsonConvert.DeserializeObject<List<IndoorMapEntity>>(json);
		
			return new IndoorMapUpdate(content);
		}


		public void Apply(IUnitOfWork session)
		{
			var factory = Mvx.Resolve<IMergerFactory>();

			var schedMerger = factory.NewMerger<IndoorMapEntity>();
			schedMerger.Merge(session, _content);

		}

		public bool CanUpdate => _content != null;


		public ResourceLoader GetResourceLoader(ConferenceContext context, Uri baseUpdateUri)
		{
			var loader = new ResourceLoader(context);

			// Select throws on a null list, so callers check CanUpdate first, as
			// IndoorMapUpdateStrategy does.
			loader.AddResourceTask(_content.Select(s => s.Image), 5, false, false);

			return loader;
		}

	}
}
