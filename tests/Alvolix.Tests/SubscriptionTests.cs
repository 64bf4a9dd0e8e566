/*
 * Checks that a SubscriptionClass with one package survives serialization to XML and back through
 * SubscriptionClassSerializer, keeping its name, licence count, expiry and trial flag.
 */
using System;
using System.IO;
using Alvolix.Serializer;
using Alvolix.Subscriptions;
using Xunit;

namespace Alvolix.Tests
{
    public class SubscriptionTests
    {
        // The subscription the log-on reply carries is read with the generated serializer.
        [Fact]
        public void SubscriptionXmlRoundTrips()
        {
            var sub = new SubscriptionClass();
            sub.Packages.Add(new PackageClass { packageid = 7, Name = "ASX", Licences = 2, Expiry = new DateTime(2027, 1, 31), Trial = true });
            var ser = new SubscriptionClassSerializer();
            var sw = new StringWriter();
            ser.Serialize(sw, sub);

            // Deserialize returns object, hence the cast.
            var back = (SubscriptionClass)ser.Deserialize(new StringReader(sw.ToString()));
            Assert.Single(back.Packages);
            Assert.Equal("ASX", back.Packages[0].Name);
            Assert.Equal(2, back.Packages[0].Licences);
            Assert.Equal(new DateTime(2027, 1, 31), back.Packages[0].Expiry);
            Assert.True(back.Packages[0].Trial);
        }
    }
}
