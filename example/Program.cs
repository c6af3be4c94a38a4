/*
 * Checks that the update server answers, stopping if not, then prints the latest version, its
 * download address and whether the version number given as first argument is current.
 */
using System;

namespace torratra.SymezoClass
{
    class Program
    {
        static void Main(string[] args)
        {
            Checker checker = new Checker();
            if (!checker.checkNet())
            {
                Console.WriteLine("The update server gave no answer.");
                return;
            }
            Console.WriteLine("Latest version: " + checker.getLatestVersion());
            Console.WriteLine("Download: " + checker.getLatestUrl());
            Console.WriteLine("Up to date: " + checker.checkUpdate(int.Parse(args[0])));
        }
    }
}
