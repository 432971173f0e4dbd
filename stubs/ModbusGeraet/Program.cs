// Schlichter Stellvertreter für den Wechselrichter (ein Gerät), siehe ModbusServer.
// Aufruf: ModbusGeraet.exe PORT [ADRESSE=WERT ...]
using System;
using System.Collections.Generic;
using System.Threading;

namespace ModbusGeraet
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            Dictionary<int, int> register = new Dictionary<int, int>();
            for (int i = 1; i < args.Length; i++)
            {
                string[] teile = args[i].Split('=');
                register[int.Parse(teile[0])] = int.Parse(teile[1]);
            }
            ModbusServer server = new ModbusServer(int.Parse(args[0]), register);
            Console.WriteLine("Modbus-Gerät hört auf 127.0.0.1:" + server.Port);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
