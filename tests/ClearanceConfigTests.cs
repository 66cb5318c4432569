/*
 * Checks ClearanceConfig's lookups and its Copy. The account-and-type indexer gives the first
 * exact, case-sensitive match or null. The type indexer gives every match or an empty list. The
 * copy shares neither its list nor its entries with the source.
 */
using System.Collections.Generic;
using Xunit;
using ZalviLia;

namespace Tests
{
    public class ClearanceConfigTests
    {
        [Fact]
        public void LooksUpByAccountAndTypeAndCopiesDeeply()
        {
            var config = new ClearanceConfig();
            config.ClearanceDetails.Add(new ClearanceDetail { Account = "A1", Type = "T1", Vlaue1 = "first" });
            config.ClearanceDetails.Add(new ClearanceDetail { Account = "A1", Type = "T1", Vlaue1 = "second" });
            config.ClearanceDetails.Add(new ClearanceDetail { Account = "A2", Type = "T1" });
            config.ClearanceDetails.Add(new ClearanceDetail { Account = "A2", Type = "T2" });

            Assert.Equal("first", config["A1", "T1"].Vlaue1);
            Assert.Null(config["A1", "T2"]);
            Assert.Null(config["a1", "T1"]);
            // Three details have type T1: two under A1 and one under A2.
            Assert.Equal(3, config["T1"].Count);
            Assert.Empty(config["T9"]);

            ClearanceConfig copy = config.Copy();
            copy.ClearanceDetails[0].Vlaue1 = "changed";
            copy.ClearanceDetails.RemoveAt(3);
            Assert.Equal("first", config["A1", "T1"].Vlaue1);
            Assert.Equal(4, config.ClearanceDetails.Count);
        }
    }
}
