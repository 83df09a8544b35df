/*
 * Runs the same counting loop on two named threads at once. Each thread prints its name ten times,
 * then a finish line chosen by that name, and the two threads' output interleaves in whatever
 * order the scheduler gives.
 */
using System;
using System.Threading;

namespace ThreadTrap1
{
    class Program
    {
        static void Main(string[] args)
        {
            Thread T1 = new Thread(Increment);
            Thread T2 = new Thread(Increment);
            T1.Name = "T1";
            T2.Name = "T2";
            T1.Start();
            T2.Start();
            Console.ReadLine();
        }

        private static void Increment()
        {
            for(int i=0;i<100000;i++)
            {
                // Matches i = 0, 10000, …, 90000, so each thread prints ten name lines.
                if (i % 10000 == 0)
                    Console.WriteLine("Thread Name {0}", Thread.CurrentThread.Name);
            }
            WriteDone(Thread.CurrentThread.Name);
        }

        private static void WriteDone(string threadName)
        {
            // Any name other than "T1" or "T2" prints nothing.
            switch(threadName)
            {
                case "T1": Console.WriteLine("T1 Finished");
                                      break;
                case "T2": Console.WriteLine("T2 Finished");
                                      break;
            }
        }
    }
}
