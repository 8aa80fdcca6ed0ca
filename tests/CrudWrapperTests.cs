/*
 * Tests that CrudWrapper validates, verifies and tracks its state, using a real local HTTP server
 * for the addresses that need an answer.
 */
using SeldeTra.VmHelpers;
using Xunit;

namespace SeldeTra.Tests
{
    public class CrudWrapperTests
    {
        /// <summary>
        /// An empty address and a relative one both fail validation. Verify must then skip the
        /// request and leave the row unusable.
        /// </summary>
        [Theory]
        [InlineData("")]
        [InlineData("feeds/news.xml")]
        public void AnAddressThatFailsValidationIsNeverRequested(string url)
        {
            var row = new CrudWrapper { Url = url };
            row.Verify();

            Assert.Equal("Invalid url string", row.ValidationResult);
            Assert.Equal("Not attempted", row.VerificationResponseTime);
            Assert.False(row.CanUseThisUrl());
        }

        [Fact]
        public void AServedAddressVerifiesOkUntilItIsReplaced()
        {
            // The server answers only on loopback, so verification is given a real HTTP response
            // without any outside network.
            using (var server = new LoopbackServer())
            {
                server.Pages["feed"] = "<rss/>";
                // A newly set address on a fresh row counts as Created.
                var row = new CrudWrapper { Url = server.Prefix + "feed" };
                row.Verify();

                Assert.Equal(UriVerificationResult.Ok, row.UriVerificationResult);
                Assert.StartsWith("Ok - ", row.VerificationResponseTime);
                Assert.True(row.CanUseThisUrl());
                Assert.Equal(CrudState.Created, row.State);

                // Replacing the address marks the row Updated and puts verification back to
                // Pending. A new address must be verified again before it can be used.
                row.Url = server.Prefix + "other";
                Assert.Equal(CrudState.Updated, row.State);
                Assert.Equal(UriVerificationResult.Pending, row.UriVerificationResult);
                Assert.False(row.CanUseThisUrl());
            }
        }

        [Fact]
        public void AMissingPageFailsVerificationWithItsMessage()
        {
            using (var server = new LoopbackServer())
            {
                var row = new CrudWrapper { Url = server.Prefix + "missing" };
                row.Verify();

                Assert.Equal(UriVerificationResult.Failed, row.UriVerificationResult);
                // "missing" is not in Pages, so the server answers 404, and that code must appear
                // in the result text.
                Assert.Contains("404", row.VerificationResponseTime);
                Assert.False(row.CanUseThisUrl());
            }
        }
    }
}
