/*
 * Runs Program.Main in-process with captured console output and checks the exit code and exact
 * text for a /27 prefix, a dotted mask, a missing argument and a /32 prefix.
 */
using System;
using System.IO;
using Xunit;

namespace SubCal.Tests
{
    public class ProgramTests
    {
        private static (int, string) run(params string[] args)
        {
            StringWriter output = new StringWriter();
            TextWriter original = Console.Out;
            // Console.Out is process-wide, so the finally block restores it even when Main throws.
            Console.SetOut(output);
            try
            {
                int code = Program.Main(args);
                // Line endings are normalized to \n so the expected strings match on every
                // platform.
                return (code, output.ToString().Replace("\r\n", "\n"));
            }
            finally
            {
                Console.SetOut(original);
            }
        }

        [Fact]
        public void PrefixOffAnOctetBoundaryGivesTheSubnet()
        {
            Assert.Equal((0, "Network: 172.16.5.64/27\nFirst: 172.16.5.65\nLast: 172.16.5.94\nBroadcast: 172.16.5.95\n"),
                run("172.16.5.77", "27"));
        }

        [Fact]
        public void DottedMaskGivesTheSubnetAndItsPrefix()
        {
            Assert.Equal((0, "Network: 10.1.0.0/20\nFirst: 10.1.0.1\nLast: 10.1.15.254\nBroadcast: 10.1.15.255\n"),
                run("10.1.2.3", "255.255.240.0"));
        }

        [Fact]
        public void MissingArgumentPrintsUsageAndFails()
        {
            Assert.Equal((1, "Usage: SubCal <address> <prefix | submask>\n"), run("10.1.2.3"));
        }

        [Fact]
        public void Prefix32GivesTheAddressItselfEverywhere()
        {
            Assert.Equal((0, "Network: 192.168.7.9/32\nFirst: 192.168.7.9\nLast: 192.168.7.9\nBroadcast: 192.168.7.9\n"),
                run("192.168.7.9", "32"));
        }
    }
}
