/*
 * Supplies fixed dimension values for the schedule's PPMProvider through a lazily created shared
 * instance; the public constructor still allows separate instances.
 */
using System;
using Events.Services.Schedule;

namespace Events.Services.iOS
{
    public class DimensionCalculator : PPMProvider
    {
        #region Singleton Logic
        /// <summary>
        /// The true flag makes creation thread-safe, so concurrent first reads of Instance get one
        /// object.
        /// </summary>
        private static readonly Lazy<DimensionCalculator> instanceHolder = new Lazy<DimensionCalculator>(() => new DimensionCalculator(), true);

        public DimensionCalculator()
        {
        }

        public static DimensionCalculator Instance
        {
            get { return instanceHolder.Value; }
        }
        #endregion

        #region IPPMProvider

        public float DPInMinute
        {
            get { return 3; }
        }

        public float PixelsInMinute
        {
            get { return 4; }
        }

        public int HeaderHeight
        {
            get { return 8; }
        }

        #endregion

    }
}
