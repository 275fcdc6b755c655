/*
 * Shows map points from the point accessor and opens a chosen point in the Google Maps app.
 * MapComponent writes an Arguments object into the navigation bundle, and InitFromBundle reads it
 * back to set MapType.
 */
using System.Collections.Generic;
using System.Windows.Input;

using Events.Components.Impl;
using Events.DAL.Accessors.Interface;
using Events.Domain.Entities;
using Events.Plugins.GoogleMap;

using MvvmCross.Core.ViewModels;

namespace Events.ViewModels
{
	public sealed class MapViewModel : BaseViewModel
	{
		#region Arguments
		public class Arguments
		{
			public MapComponent.MapType Type { get; set; }
		}
		#endregion

		private readonly IMapPointAccessor _pointsAccessor;

		private readonly IGoogleMapApp _googleMap;

		private ICommand _openAppCommand;

		public MapViewModel(IMapPointAccessor pointsAccessor, IGoogleMapApp googleMap)
		{
			_pointsAccessor = pointsAccessor;
			_googleMap = googleMap;
		}
			
		public MapComponent.MapType MapType {
			get;
			private set;
		}

		/// <summary>
		/// Calls the accessor on every read and returns whatever list it gives.
		/// </summary>
		public List<MapPointEntity> MapPoints 
		{
			get { return _pointsAccessor.GetAll();}
		}

		public override string Title
		{
			get
			{
				return Strings.Title_map;
			}
		}

		public override string ScreenName
		{
			get
			{
				return "Google maps";
			}
		}

		public ICommand OpenAppCommand
		{
			get
			{
				// Created on first read and reused after that.
				return _openAppCommand ?? (_openAppCommand = new MvxCommand<LocationPoint>(OpenApp));
			}
		}

		private void OpenApp(LocationPoint point)
		{
			_googleMap.OpenLocation(point);
		}

		protected override void InitFromBundle(IMvxBundle parameters)
		{
			base.InitFromBundle(parameters);
			// Reads the Arguments object that MapComponent.Bundle wrote.
			var arguments = parameters.Read<Arguments>();
			MapType = arguments.Type;
		}
	}
}
