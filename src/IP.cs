/*
 * Computes an IPv4 subnet's network, first host, last host and broadcast addresses from four
 * address octets plus either a prefix length or four mask octets. Each constructor turns its input
 * into strings of '0' and '1' held in ipBi and submaskBi, and sets prefix. Each public method ANDs
 * those strings, fills in host bits where needed and converts the 32 bits back to a dotted decimal
 * string.
 */
using System;
using System.Collections.Generic;

namespace SubCal
{
    class IP
    {
        /// <summary>
        /// Holds the octets as concatenated 8-bit groups, so four octets give 32 characters; the
        /// other methods index these strings by bit position.
        /// </summary>
        private string ipBi = "";
        private string submaskBi = "";
        public int prefix;

        public IP(List<int> ip, int prefix)
        {
            foreach(int it in ip)
            {
                ipBi += deciToBi(it);
            }
            // Builds ones for the prefix, then zeros up to 32 bits; for example, 24 gives 24 ones
            // followed by 8 zeros.
            submaskBi = prefixToSubmask(prefix);
            this.prefix = prefix;
        }

        public IP(List<int> ip, List<int> submask)
        {
            foreach (int it in ip)
            {
                ipBi += deciToBi(it);
            }
            foreach(int it in submask)
            {
                submaskBi += deciToBi(it);
            }
            prefix = submaskToPrefix(submaskBi);
        }

        public string network()
        {
            string networkBi = ANDing(ipBi,submaskBi);
            return listToString(biToDeci(networkBi));
        }

        public string first()
        {
            string firstBi = addressing(ipBi, ANDing(ipBi, submaskBi), prefix, "first");
            return listToString(biToDeci(firstBi));
        }

        public string last()
        {
            string lastBi = addressing(ipBi, ANDing(ipBi, submaskBi), prefix, "last");
            return listToString(biToDeci(lastBi));
        }

        public string broadcast()
        {
            string broadcastBi = addressing(ipBi, ANDing(ipBi, submaskBi), prefix, "broadcast");
            return listToString(biToDeci(broadcastBi));
        }

        private int submaskToPrefix(string submaskBi)
        {
            int count = 0;
            for(int i = 0; i < submaskBi.Length; i++)
            {
                if (String.Equals(submaskBi.Substring(i, 1), "1")) count++;
            }
            return count;
        }

        private string prefixToSubmask(int prefix)
        {
            string submaskBi = "";
            while (submaskBi.Length < prefix) submaskBi += "1";
            while (submaskBi.Length < 32) submaskBi += "0";
            return submaskBi;
        }

        private string deciToBi(int deci)
        {
            string bi = "";
            for(int i = 7; i >= 0; i--)
            {
                // Fills the 8 bits by greedy subtraction from 128 down to 1; for example, 192
                // takes 128 and 64, giving 11000000.
                if(deci >= Math.Pow(2,i))
                {
                    bi += "1";
                    deci -= Convert.ToInt32(Math.Pow(2,i));
                }
                else
                {
                    bi += "0";
                }
            }
            return bi;
        }

        private List<int> biToDeci(string ip)
        {
            List<int> deciIp = new List<int>();
            int sum;
            // i steps through 0, 8, 16 and 24, slicing the string into four octets, each read most
            // significant bit first.
            for (int i = 0; i <= 24; i = i + 8)
            {
                sum = 0;
                string sliced = ip.Substring(i, 8);
                for (int j = 0; j < 8; j++)
                {
                    if (String.Equals(sliced.Substring(j, 1), "1")) sum += Convert.ToInt32(Math.Pow(2, 7 - j));
                }
                deciIp.Add(sum);
            }
            return deciIp;
        }

        private string listToString(List<int> list)
        {
            // Expects four entries, which is what biToDeci returns.
            return list[0] + "." + list[1] + "." + list[2] + "." + list[3];
        }

        private string ANDing(string a, string b)
        {
            string line = "";
            for (int i = 0; i < 32; i++)
            {
                // Copies a bit where both bits are equal and writes 0 where they differ, which is
                // bitwise AND on '0' and '1' characters.
                if (String.Equals(a.Substring(i, 1), b.Substring(i, 1)))
                {
                    line += a.Substring(i, 1);
                }
                else
                {
                    line += "0";
                }
            }
            return line;
        }

        private string addressing(string ip, string network, int prefix, string type)
        {
            string sliced = network.Substring(0, prefix);
            if (String.Equals(type, "first"))
            {
                while (sliced.Length < 31) sliced = sliced + "0";
                sliced = sliced + "1";
            }
            else if (String.Equals(type, "last"))
            {
                while (sliced.Length < 31) sliced = sliced + "1";
                sliced = sliced + "0";
            }
            else
            {
                while (sliced.Length < 32) sliced = sliced + "1";
            }
            return sliced;
        }
    }
}
