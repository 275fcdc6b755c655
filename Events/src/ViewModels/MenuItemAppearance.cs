/*
 * Describes which borders a menu item shows, as a flags value. The two Has properties each test
 * one bit, so Top | Bottom reports both, and Border can be set only from within this assembly.
 */
namespace Events.ViewModels
{
    using System;

    public class MenuItemAppearance
    {
        public MenuItemAppearance()
        {
        }

        public BorderType Border
        {
            get;
            internal set;
        }

        public bool HasTopBorder
        {
            get
            {
                return (this.Border & BorderType.Top) != BorderType.None;
            }
        }

        public bool HasBottomBorder
        {
            get
            {
                return (this.Border & BorderType.Bottom) != BorderType.None;
            }
        }

        [Flags]
        public enum BorderType
        {
            None = 0x0,
            Top = 0x1,
            Bottom = 0x2
        }
    }
}
