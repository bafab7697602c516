using System;

namespace InfraStart
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
        }
    }
}
