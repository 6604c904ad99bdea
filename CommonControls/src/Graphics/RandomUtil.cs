/*
 * Scales one NextDouble draw in [0, 1) onto the span; equal bounds always return min.
 */
using System;

namespace CommonControls.Graphics
{
    public static class RandomUtil
    {
        /// <summary>
        /// Uniform in [min, max).
        /// </summary>
        public static float NextFloat(Random random, float min, float max)
        {
            return (float)(min + random.NextDouble() * (max - min));
        }
    }
}
