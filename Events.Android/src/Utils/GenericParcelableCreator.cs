/*
 * Meets Android's Parcelable CREATOR contract through a delegate: CreateFromParcel defers to the
 * given function, and NewArray returns a T[] so the array has the concrete element type.
 */
using System;
using Android.OS;

namespace Events.Android.Utils
{
  public sealed class GenericParcelableCreator<T> : Java.Lang.Object, IParcelableCreator where T : Java.Lang.Object
  {
    private readonly Func<Parcel, T> _createFunc;

    public GenericParcelableCreator(Func<Parcel, T> createFromParcelFunc)
    {
      _createFunc = createFromParcelFunc;
    }

    public Java.Lang.Object CreateFromParcel(Parcel source)
    {
      return _createFunc(source);
    }

    public Java.Lang.Object[] NewArray(int size)
    {
      return new T[size];
    }
  }
}
