/*
 * Prints the ports returned by the two COMPort lookups, so they can be compared by hand.
 */
using System;

namespace ValroRex
{
    class Program
    {
        static void Main()
        {
            Console.WriteLine("getCOMPort: " + COMPort.getCOMPort());
            Console.WriteLine("getCOMPort2: " + COMPort.getCOMPort2());
        }
    }
}
