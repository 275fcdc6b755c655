/*
 * Immutable view of an Android measure spec, the int that packs a mode and a size. Implicit
 * conversion to int lets it be passed straight to measuring calls, and explicit conversion from
 * int splits one apart. Equality compares both parts.
 */
using System.Diagnostics;

using Android.Views;

namespace Events.Android.Misc.Graphics
{
    [DebuggerDisplay("[MeasureSpecStruct: Mode={Mode} Size={Size}]")]
    struct MeasureSpecStruct
    {
        public readonly MeasureSpecMode Mode;
        public readonly int Size;

        /// <summary>
        /// Size 0 with Unspecified mode.
        /// </summary>
        public static readonly MeasureSpecStruct Unspecified = new MeasureSpecStruct(MeasureSpecMode.Unspecified, 0);

        public MeasureSpecStruct(int specInt)
        {
            Mode = View.MeasureSpec.GetMode(specInt);
            Size = View.MeasureSpec.GetSize(specInt);
        }

        public MeasureSpecStruct(MeasureSpecMode mode, int size)
        {
            Mode = mode;
            Size = size;
        }

        public static MeasureSpecStruct Exactly(int size)
        {
            return new MeasureSpecStruct(MeasureSpecMode.Exactly, size);
        }

        public static MeasureSpecStruct AtMost(int size)
        {
            return new MeasureSpecStruct(MeasureSpecMode.AtMost, size);
        }

        /// <summary>
        /// Packs through MakeMeasureSpec, so the struct can be passed wherever an int spec is
        /// expected, as with MeasureChild.
        /// </summary>
        public static implicit operator int(MeasureSpecStruct self)
        {
            return View.MeasureSpec.MakeMeasureSpec(self.Size, self.Mode);
        }

        /// <summary>
        /// Explicit, so turning an arbitrary int into a spec needs a cast.
        /// </summary>
        public static explicit operator MeasureSpecStruct(int val)
        {
            return new MeasureSpecStruct(val);
        }

        public override string ToString()
        {
            return string.Format("[MeasureSpecStruct: Mode={0} Size={1}]", Mode, Size);
        }

        public override bool Equals(object obj)
        {
            if (obj is MeasureSpecStruct)
            {
                var other = (MeasureSpecStruct) obj;
                return other.Mode == Mode && other.Size == Size;
            }
            return false;
        }

        /// <summary>
        /// unchecked lets the products wrap instead of throwing in a checked build; the result is
        /// 13 * (143 + mode hash) + size.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                var result = 11;
                result = 13*result + Mode.GetHashCode();
                result = 13*result + Size;
                return result;
            }
        }
    }
}
