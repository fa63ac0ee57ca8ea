/*
 * Checks how a Context for Solvarix reads its settings from a temporary config, and that
 * constructing one for Baselinker throws ArgumentException.
 */
using System;
using PrilaVia;
using Xunit;

public class PrilaViaTests
{
    [Fact]
    public void ContextReadsSettingsAndKeepsFloors()
    {
        using (new TempConfig(("SolvarixServiceUrl", "http://127.0.0.1:1/"), ("SolvarixMaxOrderPages", "0"), ("SolvarixMaxProductPages", "7"), ("IdFieldShop", "EAN - kod"), ("SolvarixRequestRate", "-3")))
        {
            var context = new Context(StorePlatform.Solvarix, true);
            Assert.Equal("http://127.0.0.1:1/", context.service_url);
            // SolvarixMaxOrderPages is 0 in the config, yet 20 comes back.
            Assert.Equal(20, context.max_order_pages);
            Assert.Equal(7, context.max_product_pages);
            Assert.Equal(Context.ProductIdentification.EAN, context.productIdentification);
            // A request rate of -3 is raised to 1.
            Assert.Equal(1, context.request_rate);
        }
        Assert.Throws<ArgumentException>(() => new Context(StorePlatform.Baselinker));
    }
}
