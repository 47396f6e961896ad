// Stand-in for Google Mobile Ads: AdRequest and its Builder. It only carries the test device IDs.
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public List<string> TestDevices { get; private set; }

        private AdRequest(List<string> testDevices)
        {
            TestDevices = testDevices;
        }

        public class Builder
        {
            private readonly List<string> testDevices = new List<string>();

            public Builder AddTestDevice(string deviceId)
            {
                testDevices.Add(deviceId);
                return this;
            }

            public AdRequest Build()
            {
                return new AdRequest(new List<string>(testDevices));
            }
        }
    }
}
