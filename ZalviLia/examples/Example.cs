// A caller of ZalviLia: a clearance config with two details, its two lookups and a copy.
// Build and run as the README says.
using System;
using ZalviLia;

static class Example
{
    static void Main()
    {
        ClearanceConfig config = new ClearanceConfig();
        config.ClearanceDetails.Add(new ClearanceDetail { Account = "8001", Type = "1", Vlaue1 = "100000" });
        config.ClearanceDetails.Add(new ClearanceDetail { Account = "8002", Type = "1", Vlaue1 = "50000" });
        Console.WriteLine("8001, type 1: " + config["8001", "1"].Vlaue1);
        Console.WriteLine("type 1: " + config["1"].Count + " details");
        ClearanceConfig copy = config.Copy();
        copy["8001", "1"].Vlaue1 = "0";
        Console.WriteLine("copy changed, 8001 still: " + config["8001", "1"].Vlaue1);
    }
}
