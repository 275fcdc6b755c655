// Stand-in for MvvmCross 4's assembly scanning helper (MvvmCross.Platform.IoC).
using System;
using System.Linq;
using System.Reflection;

namespace MvvmCross.Platform.IoC
{
	public static class MvxAssemblyExtensions
	{
		/// <summary>
		/// The types of the assembly that load; none when it cannot be read.
		/// </summary>
		public static Type[] ExceptionSafeGetTypes(this Assembly assembly)
		{
			try
			{
				return assembly.GetTypes();
			}
			catch (ReflectionTypeLoadException exception)
			{
				return exception.Types.Where(t => t != null).ToArray();
			}
			catch (Exception)
			{
				return new Type[0];
			}
		}
	}
}
