/*
 * Parses a dotted address and either a dotted mask or a bare number from the command line, hands
 * both to IP, and prints the four results one per line.
 */
using System;
using System.Collections.Generic;

namespace SubCal
{
    class Program
    {
        internal static int Main(string[] args)
        {
            // Any argument count other than two prints usage and exits with 1 before anything is
            // parsed.
            if (args.Length != 2)
            {
                Console.WriteLine("Usage: SubCal <address> <prefix | submask>");
                return 1;
            }
            List<int> address = toOctets(args[0]);
            IP ip;
            // A dot in the second argument picks the mask overload; otherwise it must parse as an
            // integer, or int.Parse throws.
            if (args[1].Contains("."))
            {
                ip = new IP(address, toOctets(args[1]));
            }
            else
            {
                ip = new IP(address, int.Parse(args[1]));
            }
            Console.WriteLine("Network: " + ip.network() + "/" + ip.prefix);
            Console.WriteLine("First: " + ip.first());
            Console.WriteLine("Last: " + ip.last());
            Console.WriteLine("Broadcast: " + ip.broadcast());
            return 0;
        }

        private static List<int> toOctets(string dotted)
        {
            List<int> octets = new List<int>();
            foreach (string part in dotted.Split('.'))
            {
                octets.Add(int.Parse(part));
            }
            return octets;
        }
    }
}
