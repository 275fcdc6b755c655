// Stand-in for MvvmCross 4's fragment cache (MvvmCross.Droid.Shared.Caching): the fragments a caching host activity
// has shown, by tag, so it can find them again.
using System;
using System.Collections.Generic;

namespace MvvmCross.Droid.Shared.Caching
{
	public interface IMvxCachedFragmentInfo
	{
		string Tag { get; }
		Type FragmentType { get; }
		Type ViewModelType { get; }
		object CachedFragment { get; set; }
		bool AddToBackStack { get; set; }
	}

	public class MvxCachedFragmentInfo : IMvxCachedFragmentInfo
	{
		public MvxCachedFragmentInfo(string tag, Type fragmentType, Type viewModelType, bool addToBackStack = false)
		{
			Tag = tag;
			FragmentType = fragmentType;
			ViewModelType = viewModelType;
			AddToBackStack = addToBackStack;
		}

		public string Tag { get; private set; }
		public Type FragmentType { get; private set; }
		public Type ViewModelType { get; private set; }
		public object CachedFragment { get; set; }
		public bool AddToBackStack { get; set; }
	}

	public interface IFragmentCacheConfiguration
	{
		bool RegisterFragmentToCache(string tag, Type fragmentType, Type viewModelType, bool addToBackstack = false);
		bool TryGetValue(string tag, out IMvxCachedFragmentInfo cachedFragmentInfo);
	}

	public class MvxFragmentCacheConfiguration : IFragmentCacheConfiguration
	{
		private readonly Dictionary<string, IMvxCachedFragmentInfo> _lookup = new Dictionary<string, IMvxCachedFragmentInfo>();

		/// <summary>
		/// False when the tag is already registered.
		/// </summary>
		public bool RegisterFragmentToCache(string tag, Type fragmentType, Type viewModelType, bool addToBackstack = false)
		{
			if (_lookup.ContainsKey(tag))
				return false;
			_lookup[tag] = new MvxCachedFragmentInfo(tag, fragmentType, viewModelType, addToBackstack);
			return true;
		}

		public bool TryGetValue(string tag, out IMvxCachedFragmentInfo cachedFragmentInfo)
		{
			return _lookup.TryGetValue(tag, out cachedFragmentInfo);
		}
	}

	public interface IFragmentCacheableActivity
	{
		IFragmentCacheConfiguration FragmentCacheConfiguration { get; }
	}
}
