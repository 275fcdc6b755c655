/*
 * Mutable width/height pair of floats used in bitmap scaling. Clone and the copy constructor give
 * the same result as plain struct assignment, and both IsMpty and IsEmpty treat a dimension as
 * empty only when both sides are exactly zero.
 */
using System;

namespace Events.Android.Utils
{
  public struct Dimension
  {
    public float Width;
    public float Height;

    public Dimension(float width, float height)
    {
      Width = width;
      Height = height;
    }

    public Dimension(Dimension source) : this(source.Width, source.Height)
    {
    }

    public static readonly Dimension Empty = new Dimension(0, 0);

    public override string ToString()
    {
      return String.Format("[w={0}; h={1}]", Width, Height);
    }

    public Dimension Clone()
    {
      return new Dimension
      {
        Height = Height,
        Width = Width
      };
    }

    public static bool IsMpty(Dimension dim)
    {
      return dim.Width == 0 && dim.Height == 0;
    }

    public bool IsEmpty
    {
      get { return Height == 0 && Width == 0; }
    }
  }
}
