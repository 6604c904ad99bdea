// Stand-in for SharpDX.Direct3D9 (not served; Direct3D does not exist here): the entry object and adapter list.
using System;
using System.Collections.Generic;

namespace SharpDX.Direct3D9
{
    /// <summary>
    /// Direct3D 9 itself. Creating it succeeds, so callers reach their own error handling; every
    /// query that needs the runtime throws.
    /// </summary>
    public class Direct3D
    {
        private readonly List<AdapterInformation> m_adapters = new List<AdapterInformation> { new AdapterInformation(0) };

        public IList<AdapterInformation> Adapters
        {
            get { return m_adapters; }
        }

        public Capabilities GetDeviceCaps(int adapter, DeviceType deviceType)
        {
            throw NotAvailable();
        }

        internal static Exception NotAvailable()
        {
            return new NotSupportedException("Direct3D 9 is not available");
        }
    }

    public class AdapterInformation
    {
        internal AdapterInformation(int adapter)
        {
            Adapter = adapter;
        }

        public int Adapter { get; private set; }
    }
}
