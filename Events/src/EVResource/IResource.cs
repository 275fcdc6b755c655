/*
 * Abstracts a named resource that can be located, checked, deleted and opened as a stream.
 */
using System;
using System.IO;

namespace Events.EVResource
{
	public interface IResource
	{
		string Name { get; }

		Uri Uri { get; }

		bool Exists { get; }

		void Delete();

		Stream Open();
	}
}
