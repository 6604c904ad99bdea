// Stand-in for the USB power sensors and their driver (devices not to be had here): one acquired trace.
namespace PowerSensors
{
    /// <summary>
    /// One sweep in watts: per point the minimum, average and maximum of the samples that fell
    /// into it. Point i lies at Start + i * TimePerPoint seconds from the trigger.
    /// </summary>
    public class SensorTrace
    {
        public float[] Min;
        public float[] Avg;
        public float[] Max;
        public double Start;
        public double TimePerPoint;

        public int Count
        {
            get { return Avg == null ? 0 : Avg.Length; }
        }

        public double TimeOf(int i)
        {
            return Start + i * TimePerPoint;
        }

        public SensorTrace Copy()
        {
            return new SensorTrace
            {
                Min = (float[])Min.Clone(),
                Avg = (float[])Avg.Clone(),
                Max = (float[])Max.Clone(),
                Start = Start,
                TimePerPoint = TimePerPoint
            };
        }
    }
}
